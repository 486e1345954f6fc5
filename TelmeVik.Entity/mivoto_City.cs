/*
 * Holds one mivoto_City row; every field except the int ID can be null.
 */
namespace TelmeVik.Entity
{
    using System;
    
    public class mivoto_City
    {
        public int ID { get; set; }
        public string City { get; set; }
        public Nullable<int> ParentID { get; set; }
        /// <summary>
        /// Nullable bool, so it can be true, false or null when no value is stored.
        /// </summary>
        public Nullable<bool> IsCity { get; set; }
        public Nullable<System.DateTime> CreatDatetime { get; set; }
    }
}
