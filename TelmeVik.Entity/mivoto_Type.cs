/*
 * Holds one mivoto_Type row: content and type strings, an optional city ID, a nullable check flag
 * and a timestamp.
 */
namespace TelmeVik.Entity
{
    using System;
    
    public class mivoto_Type
    {
        public int T_ID { get; set; }
        public string T_Content { get; set; }
        public string T_Type { get; set; }
        public Nullable<int> T_cityID { get; set; }
        public Nullable<bool> T_Check { get; set; }
        public Nullable<System.DateTime> T_Datetime { get; set; }
    }
}
