using System.Data;

namespace DatabaseClient
{
    /// <summary>
    /// 数据库连接操作接口
    /// </summary>
    interface IDatabeseClient
    {
        /// <summary>
        /// 得指定查询语句的数据集
        /// </summary>
        /// <param name="dbType">数据库地址</param>
        /// <param name="sqltxt">查询语句</param>
        /// <param name="tableName">数据集中访问的表名</param>
        /// <returns>返回DataSet结果集</returns>
        DataSet GetDataSet(string dbType, string sqltxt, string tableName);

        /// <summary>
        /// 执行非查询类SQL语句
        /// </summary>
        /// <param name="dbType">数据库地址</param>
        /// <param name="sqltxt">需要执行的SQL语句</param>
        /// <returns>执行结果</returns>
        int GetExecute(string dbType, string sqltxt);

        /// <summary>
        /// 数据集的保存到相应的数据表
        /// </summary>
        /// <param name="dbType">数据库地址</param>
        /// <param name="dsForUpdate">需要更新的数据集</param>
        /// <param name="tableName">表名称</param>
        /// <param name="msg">返回信息</param>
        /// <returns>更新时改变的数据</returns>
        int UpdateDataSet(string dbType, DataSet dsForUpdate, string tableName, out string msg);
    }
}
