using System.Data;
using DatabaseClient.DBHelper;

namespace DatabaseClient
{
    /// <summary>
    /// The create and delete methods return text starting with "OK" or "NOK". GetDataSet returns
    /// null on failure. GetExcute returns the affected rows, or a negative value on failure.
    /// </summary>
    public interface IDatabaseHelper
    {
        /// <summary>
        /// 新建数据库
        /// </summary>
        /// <param name="databaseName">新建数据库名称</param>
        /// <param name="databaseCollation">数据库的字符集</param>
        /// <returns>执行结果</returns>
        string CreateDatabase(string databaseName, DatabaseCollation databaseCollation);

        /// <summary>
        /// 删除数据库 
        /// </summary>
        /// <param name="databaseName">数据库名称</param>
        /// <returns>执行结果</returns>
        string DeleteDatabase(string databaseName);

        /// <summary>
        /// 创建数据表
        /// </summary>
        /// <param name="newTableInfo">新建数据表的相关信息</param>
        /// <returns>执行结果</returns>
        string CreateTable(NewTableInfo newTableInfo);

        /// <summary>
        /// 删除数据表
        /// </summary>
        /// <param name="DatabaseName">数据表所在的数据库</param>
        /// <param name="TableName">需要删除的数据表的名称</param>
        /// <returns>删除结果</returns>
        string DeleteTable(string DatabaseName, string TableName);

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="SelectSQL">查询语句</param>
        /// <param name="TableName">数据表名称</param>
        /// <returns></returns>
        DataSet GetDataSet(string SelectSQL, string TableName);

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="SqlString">需要执行的SQL语句</param>
        /// <returns>执行结果</returns>
        int GetExcute(string SqlString);
    }
}
