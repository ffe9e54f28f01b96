/*
 * Implements IDatabeseClient on the MySql.Data provider. Every call builds a new unpooled
 * connection whose host is dbType and whose login comes from Common, on port 3306 with utf8. It
 * opens the connection, runs one command and closes it when disposed. Errors never escape:
 * GetDataSet returns null, while GetExecute and UpdateDataSet return -1, or -2 when no connection
 * object could be built.
 */
using System;
using MySql.Data.MySqlClient;
using System.Data;

namespace DatabaseClient.SqlClient
{
    class MySqlClient:IDatabeseClient
    {

        private MySqlConnection SQLConnect(string dbType)
        {
            try
            {
                // pooling=false makes each call open a new server connection. The string names no
                // database, so the SQL must qualify table names with the schema, as the helpers
                // do.
                string connstg = string.Format("Data Source={0};User ID={1};Password={2};pooling=false;CharSet=utf8;port=3306",dbType, Common.UserId,Common.Password);
                MySqlConnection conn = new MySqlConnection(connstg);
                return conn;
            }
            catch (Exception)
            {
                // A connection string the constructor rejects gives null, which GetDataSet turns
                // into null and GetExecute into -2.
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
                using (MySqlConnection conn = SQLConnect(dbType))
                {
                    if (conn != null)
                        conn.Open();
                    else
                        return null;

                    MySqlDataAdapter adp = new MySqlDataAdapter(sqltxt, conn);
                    DataSet ds = new DataSet();
                    // Fill names the first result table tableName, and the helpers read it back as
                    // Tables[0].
                    adp.Fill(ds, tableName);
                    adp.Dispose();
                    return ds;
                    
                }
            }
            catch (Exception)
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
                using (MySqlConnection conn = SQLConnect(dbType))
                {
                    if (conn != null)
                        conn.Open();
                    else
                        return -2;

                    MySqlCommand cmd = new MySqlCommand(sqltxt, conn);
                    // ExecuteNonQuery sums the affected rows of every statement in the text, so a
                    // batch of several statements runs in one call.
                    int res = cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    return res;
                }
            }
            catch (Exception)
            {
                // Any exception, including a failed Open, gives -1. The value -2 comes only from a
                // null connection.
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
                // The connection is not opened here, because DataAdapter.Update opens and closes
                // it itself.
                using (MySqlConnection conn = SQLConnect(dbType))
                {
                    msg = "OK";

                    String strSelect = string.Format("select * from {0}", tableName);

                    using (MySqlDataAdapter adp = new MySqlDataAdapter(strSelect, conn))
                    {
                        // The command builder derives the INSERT, UPDATE and DELETE commands from
                        // the select text, and it needs the table to have a primary key for UPDATE
                        // and DELETE.
                        MySqlCommandBuilder cb = new MySqlCommandBuilder(adp);
                        int res = adp.Update(dsForUpdate, tableName);

                        return res;
                    }
                }
            }
            catch (Exception e)
            {
                msg = e.Message;
                // msg carries the exception message, and -1 marks the failure.
                return -1;
            }
        }

        #endregion
    }
}
