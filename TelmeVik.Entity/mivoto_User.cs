/*
 * Holds one mivoto_User row: username and password strings, picture, nickname, contact, city, job
 * and sex text, plus a nullable timestamp.
 */
namespace TelmeVik.Entity
{
    using System;
    
    public class mivoto_User
    {
        public int U_ID { get; set; }
        public string U_username { get; set; }
        public string U_password { get; set; }
        public string U_Pic { get; set; }
        public string U_nickname { get; set; }
        public string U_qq { get; set; }
        public string U_wx { get; set; }
        public string U_tel { get; set; }
        public string U_city { get; set; }
        /// <summary>
        /// The only non-string field besides U_ID; null when no time is stored.
        /// </summary>
        public Nullable<System.DateTime> U_datetime { get; set; }
        public string U_Job { get; set; }
        public string U_Sex { get; set; }
    }
}
