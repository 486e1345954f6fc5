// 适配层（stubs/，非本项目业务代码）：让 System.Data.SQLite.EF6 1.0.115.5 运行在 System.Data.SQLite 2.0.4 上。
// 1. SQLiteProviderManifest(string) 调用的 ParseConnectionString(string,bool,bool) 在 2.0.4 中已不存在，
//    这里用 2.0.4 公开的 ParseConnectionString(SQLiteConnection,string,bool,bool,bool) 自行构造清单，
//    其余工作转交真正的 SQLiteProviderServices。
// 2. 插入语句用 last_rows_affected() 读回自增主键，该函数只有 Interop 版本才有，这里改写为内置的 changes()。
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;

namespace SQLiteEF6Adapter
{
    /// <summary>
    /// 转交给 SQLiteProviderServices 的提供程序服务，自行构造 SQLiteProviderManifest
    /// </summary>
    public sealed class SQLiteProviderServicesAdapter : DbProviderServices
    {
        public static readonly SQLiteProviderServicesAdapter Instance = new SQLiteProviderServicesAdapter();

        private const BindingFlags Internal = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance;
        private static readonly Assembly _ef6 = typeof(SQLiteProviderFactory).Assembly;
        private static readonly DbProviderServices _inner = (DbProviderServices)_ef6.GetType("System.Data.SQLite.EF6.SQLiteProviderServices").GetField("Instance", Internal).GetValue(null);

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return _inner.CreateCommandDefinition(providerManifest, commandTree);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return _inner.GetProviderManifestToken(connection);
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            System.Type manifestType = _ef6.GetType("System.Data.SQLite.EF6.SQLiteProviderManifest");
            // The manifest is allocated without running any of its own constructors or field
            // initializers. The base XML manifest constructor is then invoked on it through
            // reflection, and SetFromOptions applies the token parsed as a connection string. Any
            // field that only the manifest's own constructor would set keeps its default value.
            object manifest = FormatterServices.GetUninitializedObject(manifestType);
            XmlReader reader = (XmlReader)manifestType.GetMethod("GetProviderManifest", Internal).Invoke(null, null);
            typeof(DbXmlEnabledProviderManifest).GetConstructor(Internal, null, new[] { typeof(XmlReader) }, null).Invoke(manifest, new object[] { reader });
            object options = SQLiteConnection.ParseConnectionString(null, manifestToken, false, true, false);
            manifestType.GetMethod("SetFromOptions", Internal).Invoke(manifest, new[] { options });
            return (DbProviderManifest)manifest;
        }
    }

    /// <summary>
    /// 把 last_rows_affected() 改写为 changes()
    /// </summary>
    public sealed class SQLiteChangesInterceptor : IDbCommandInterceptor
    {
        private static void Rewrite(DbCommand command)
        {
            command.CommandText = command.CommandText.Replace("last_rows_affected()", "changes()");
        }

        public void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) { Rewrite(command); }
        public void NonQueryExecuted(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) { }
        public void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext) { Rewrite(command); }
        public void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext) { }
        public void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { Rewrite(command); }
        public void ScalarExecuted(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { }
    }
}
