/*
 * Holds one mivoto_roomInfo row pairing a nullable user ID, a nullable room ID and a creation
 * time.
 */
namespace TelmeVik.Entity
{
    using System;
    
    public class mivoto_roomInfo
    {
        public int ID { get; set; }
        public Nullable<int> UserID { get; set; }
        public Nullable<int> RoomID { get; set; }
        public Nullable<System.DateTime> CreatDatetime { get; set; }
    }
}
