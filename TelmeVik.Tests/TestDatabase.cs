/*
 * Rebuilds a SQLite file in the test output folder from the shipped SQL script before each test
 * and offers raw scalar queries for assertions, bypassing EF.
 */
using System;
using System.Data.SQLite;
using System.IO;
using TelmeVik.Entity;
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

        /// <summary>
        /// EF 先读取测试程序的配置：设置 .appPath 之后 Mono 改读站点配置，其中没有连接字符串
        /// </summary>
        static TestDatabase()
        {
            using (var context = new telmevik_mivotoEntities())
                context.Database.Connection.Close();
        }

        public static void Reset()
        {
            // DataDirectory is pointed at the same folder that holds _file and the script.
            AppDomain.CurrentDomain.SetData("DataDirectory", _folder);
            // File.Delete does nothing when the file is missing, so the first reset also works.
            File.Delete(_file);
            using (var connection = new SQLiteConnection("data source=" + _file))
            using (var command = new SQLiteCommand(File.ReadAllText(Path.Combine(_folder, "telmevik_mivoto.sql")), connection))
            {
                connection.Open();
                // The whole script runs as one command, creating the tables and seed rows in the
                // new file.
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
                // A null result converts to 0; COUNT(*) results arrive as long.
                return Convert.ToInt64(command.ExecuteScalar());
            }
        }
    }
}
