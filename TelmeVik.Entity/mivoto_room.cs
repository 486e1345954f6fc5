/*
 * Holds one mivoto_room row: descriptive strings, a nullable type ID, a nullable check flag and
 * three nullable timestamps.
 */
namespace TelmeVik.Entity
{
    using System;
    
    public class mivoto_room
    {
        public int ID { get; set; }
        public string R_room { get; set; }
        public string R_city { get; set; }
        public Nullable<System.DateTime> R_Creatdatetime { get; set; }
        public string R_Content { get; set; }
        public string R_type { get; set; }
        public string R_Pic { get; set; }
        /// <summary>
        /// Sits beside the R_type string; nothing in this class keeps the two consistent.
        /// </summary>
        public Nullable<int> R_TypeID { get; set; }
        public string R_Area { get; set; }
        public Nullable<bool> R_IsCheck { get; set; }
        /// <summary>
        /// Start and end are independent nullable values; this class does not check their order.
        /// </summary>
        public Nullable<System.DateTime> R_StartDatetime { get; set; }
        public Nullable<System.DateTime> R_EndDatetime { get; set; }
    }
}
