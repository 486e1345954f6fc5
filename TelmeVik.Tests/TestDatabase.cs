using System;
using System.Data.SQLite;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelmeVik.Tests
{
    /// <summary>
    /// 用发布的SQL脚本在测试目录重建数据库
    /// </summary>
    public static class TestDatabase
    {
        private static readonly string _folder = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string _file = Path.Combine(_folder, "telmevik_mivoto.db");

        public static void Reset()
        {
            AppDomain.CurrentDomain.SetData("DataDirectory", _folder);
            File.Delete(_file);
            using (var connection = new SQLiteConnection("data source=" + _file))
            using (var command = new SQLiteCommand(File.ReadAllText(Path.Combine(_folder, "telmevik_mivoto.sql")), connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 直接查询数据库
        /// </summary>
        public static long Scalar(string sql)
        {
            using (var connection = new SQLiteConnection("data source=" + _file))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                return Convert.ToInt64(command.ExecuteScalar());
            }
        }
    }
}
