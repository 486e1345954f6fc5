/*
 * Holds one mivoto_review row: a username, picture, content, a nullable time, and a nullable
 * Room_ID.
 */
namespace TelmeVik.Entity
{
    using System;
    
    public class mivoto_review
    {
        public int ID { get; set; }
        public string R_username { get; set; }
        public string R_Pic { get; set; }
        public string R_Content { get; set; }
        public Nullable<System.DateTime> R_datetime { get; set; }
        public Nullable<int> Room_ID { get; set; }
    }
}
