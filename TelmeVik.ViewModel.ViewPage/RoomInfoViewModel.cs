using TelmeVik.Helper.Tools;

namespace TelmeVik.ViewModel.ViewPage
{
    /// <summary>
    /// RoomInfoVM
    /// </summary>
    public class RoomInfoViewModel : BaseViewModel
    {
        #region

        /// <summary>
        /// UserID
        /// </summary>
        public int UserID { get; set; }
        
        /// <summary>
        /// RoomID
        /// </summary>
        public int RoomID { get; set; }

        #endregion

        //-------------------------------------------------------------------------------------------

        #region RoomInfoViewModel 构造函数
        /// <summary>
        /// RoomInfoViewModel 构造函数
        /// </summary>
        public RoomInfoViewModel() { }

        /// <summary>
        /// RoomInfoViewModel 构造函数
        /// </summary>
        /// <param name="Context">HttpContext对象</param>
        public RoomInfoViewModel(System.Web.HttpContextBase Context)
        {
            // Only RoomID comes from the form. UserID and the inherited ID stay 0 until the caller
            // sets them.
            this.RoomID = ConvertHelper.ObjToInt(Context.Request["RoomID"]);
        }
        #endregion

    }
}
