using System;
using System.Data.SqlClient;
using System.Data;

namespace DatabaseClient.SqlClient
{
    /// <summary>
    /// SQL Server implementation. dbType is used as the server address in Data Source.
    /// </summary>
    class MsSqlClient:IDatabeseClient
    {
        private SqlConnection SQLConnect(string dbType)
        {
            try
            {
                // Data Source is dbType and the login is read from Common on every call, as in
                // MySqlClient. The database name is fixed in this string.
                string connstg = string.Format("Data Source={0};Database=Test;User ID={1};PWD={2}", dbType, Common.UserId, Common.Password);

                SqlConnection conn = new SqlConnection(connstg);
                return conn;
            }
            catch (Exception )
            {
                // Returns null when the connection string is rejected. Callers check for null
                // before Open.
                return null;
            }
        }

        #region 得指定查询语句的数据集
        /// <summary>
        /// 得指定查询语句的数据集
        /// </summary>
        /// <param name="dbType">数据库地址</param>
        /// <param name="sqltxt">查询语句</param>
        /// <param name="tableName">数据集中访问的表名</param>
        /// <returns>返回DataSet结果集</returns>
        public DataSet GetDataSet(string dbType, string sqltxt, string tableName)
        {
            try
            {
                using (SqlConnection conn = SQLConnect(dbType))
                {
                    if (conn != null)
                        conn.Open();
                    else
                        return null;

                    using (SqlDataAdapter adp = new SqlDataAdapter(sqltxt, conn))
                    {
                        DataSet ds = new DataSet();
                        // Fill names the first result table tableName, and later result sets
                        // become tableName1, tableName2 and so on.
                        adp.Fill(ds, tableName);

                        return ds;
                    }
                }
            }
            catch (Exception )
            {
                return null;
            }
        }
        #endregion

        #region 执行非查询类SQL语句
        /// <summary>
        /// 执行非查询类SQL语句
        /// </summary>
        /// <param name="dbType">数据库地址</param>
        /// <param name="sqltxt">需要执行的SQL语句</param>
        /// <returns>返回值 -2 参数错误 -1 执行出错</returns>
        public int GetExecute(string dbType, string sqltxt)
        {
            try
            {
                using (SqlConnection conn = SQLConnect(dbType))
                {
                    if (conn != null)
                        conn.Open();
                    else
                        return -2;

                    SqlCommand cmd = new SqlCommand(sqltxt, conn);
                    // SqlCommand returns -1 for statements other than INSERT, UPDATE and DELETE.
                    // A successful DDL gives 0 here, so that -1 stays for a failed call.
                    int res = cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    return res < 0 ? 0 : res;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
        #endregion

        #region 更新DataSet
        /// <summary>
        /// 数据集的保存到相应的数据表
        /// </summary>
        /// <param name="dbType">数据库地址</param>
        /// <param name="dsForUpdate">需要更新的数据集</param>
        /// <param name="tableName">表名称</param>
        /// <param name="msg">返回信息OK 或者 错误具体信息</param>
        /// <returns>更新时改变的数据</returns>
        public int UpdateDataSet(string dbType, DataSet dsForUpdate, string tableName, out string msg)
        {
            try
            {
                // An out parameter must be set on every path.
                msg = "OK";

                using (SqlConnection conn = SQLConnect(dbType))
                {
                    if (conn != null)
                        conn.Open();
                    else
                    {
                        msg = "NOK 连接字符串错误";
                        return -2;
                    }

                    // tableName is inserted verbatim. The command builder derives its INSERT,
                    // UPDATE and DELETE from this SELECT, and it needs a primary key or unique
                    // column to build UPDATE and DELETE.
                    String strSelect = string.Format("select * from {0}", tableName);

                    using (SqlDataAdapter adp = new SqlDataAdapter(strSelect, conn))
                    {
                        // cb is never read, but creating it attaches it to adp so that Update can
                        // obtain generated commands. It must exist before Update.
                        SqlCommandBuilder cb = new SqlCommandBuilder(adp);
                        int res = adp.Update(dsForUpdate, tableName);

                        return res;
                    }
                }
            }
            catch (Exception e)
            {
                msg = e.Message;
                return -1;
            }
        }

        #endregion


    }
}
