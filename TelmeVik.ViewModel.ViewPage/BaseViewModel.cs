using System;

namespace TelmeVik.ViewModel.ViewPage
{
    /// <summary>
    /// VM基类
    /// </summary>
    public class BaseViewModel
    {
        #region
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime? Datetimes { get; set; }
        /// <summary>
        /// 格式化的时间
        /// </summary>
        public string FormatDatetime
        {
            get
            {
                // Datetimes is nullable and .Value is read with no check, so reading this on a
                // model whose date is null throws InvalidOperationException. For example
                // 2023-05-07 14:30 gives "2023-05-07", and the time part is dropped.
                return this.Datetimes.Value.ToString("yyyy-MM-dd");
            }
        }
        /// <summary>
        /// 验证码
        /// </summary>
        public string CheckCode { get; set; }
        #endregion

    }
}
