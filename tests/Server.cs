using System;
using System.Data;
using DatabaseClient;
using DatabaseClient.DBHelper;
using Xunit;

// Common's settings are process-wide, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DatabaseClient.Tests
{
    /// <summary>
    /// Points the library at the local MariaDB and drops the given databases before and after each test.
    /// </summary>
    public abstract class Server : IDisposable
    {
        protected readonly IDatabaseHelper Helper = new MySQLHelper();
        private readonly string[] databases;

        protected Server(params string[] databases)
        {
            Common.DbType = "127.0.0.1";
            Common.UserId = "root";
            Common.Password = "";
            this.databases = databases;
            Drop();
        }

        public virtual void Dispose()
        {
            Drop();
        }

        private void Drop()
        {
            foreach (string name in databases)
            {
                Helper.GetExcute("DROP DATABASE IF EXISTS `" + name + "`");
            }
        }

        protected static TableFieldInfo Field(string name, DBDataType type)
        {
            TableFieldInfo field = new TableFieldInfo();
            field.FieldName = name;
            field.DbDataType = type;
            return field;
        }

        /// <summary>The rows of a query, read through MySQLHelper.GetDataSet.</summary>
        protected DataRowCollection Rows(string sql)
        {
            return Helper.GetDataSet(sql, "Result").Tables["Result"].Rows;
        }
    }
}
