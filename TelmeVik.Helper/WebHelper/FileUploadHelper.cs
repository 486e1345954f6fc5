/*
 * Saves an uploaded file under a fresh GUID name in the site's images folder, creating the folder
 * when absent, and returns its relative path with backslashes.
 */
using System;
using System.IO;
using System.Web;

namespace TelmeVik.Helper.WebHelper
{
    /// <summary>
    /// 文件上传帮助类
    /// </summary>
    public static class FileUploadHelper
    {
        /// <summary>
        /// 保存图片到站点images目录，返回\images\文件名
        /// </summary>
        public static string UploadPic(HttpPostedFileBase file)
        {
            // Example: "a.JPG" becomes 32 hex digits plus ".JPG"; file must not be null.
            string fileName = Guid.NewGuid().ToString("N") + Path.GetExtension(file.FileName);
            string folder = Path.Combine(HttpRuntime.AppDomainAppPath, "images");
            Directory.CreateDirectory(folder);
            file.SaveAs(Path.Combine(folder, fileName));
            return @"\images\" + fileName;
        }
    }
}
