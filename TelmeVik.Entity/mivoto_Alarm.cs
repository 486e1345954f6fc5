/*
 * Holds one alarm row: a user ID, a room ID and a nullable read flag.
 */
namespace TelmeVik.Entity
{
    using System;
    
    public class mivoto_Alarm
    {
        public int Alarm_ID { get; set; }
        public Nullable<int> User_ID { get; set; }
        public Nullable<int> Room_ID { get; set; }
        public Nullable<bool> IsRead { get; set; }
    }
}
