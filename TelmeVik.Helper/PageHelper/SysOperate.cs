/*
 * Holds success messages that actions put into their JSON results.
 */
namespace TelmeVik.Helper.PageHelper
{
    /// <summary>
    /// 系统操作提示
    /// </summary>
    public static class SysOperate
    {
        public const string Add = "添加成功";
        public const string JoinYes = "已加入房间";
    }
}
