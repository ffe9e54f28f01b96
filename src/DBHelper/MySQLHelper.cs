/*
 * Creates and drops MySQL schemas and tables by building DDL text and sending it through a
 * MySqlClient. Every DDL method first lists schemas with show databases, and the table methods
 * also list tables with show tables, comparing names case-insensitively. A missing or duplicate
 * object is therefore reported before any change is sent. Identifiers are wrapped in backquotes
 * and literal values are escaped. Each result is returned as text starting with OK or NOK, and the
 * address always comes from Common.DbType. GetDataSet and GetExcute pass the SQL straight to the
 * client.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using DatabaseClient.SqlClient;
using DatabaseClient.DBHelper;

namespace DatabaseClient.DBHelper
{
    /// <summary>
    /// 使用MySqlClient进行数据库操作封装的MySQL数据库操作方法
    /// </summary>
    public class MySQLHelper:IDatabaseHelper
    {
        /// <summary>
        /// 使用设置的Sql工具，进行数据库连接
        /// </summary>
        private IDatabeseClient DBClient = new MySqlClient();

        /// <summary>
        /// 转义SQL字符串中的特殊字符
        /// </summary>
        /// <param name="value">需要转义的字符串</param>
        /// <returns>转义后的字符串</returns>
        private static string EscapeValue(string value)
        {
            // Null stays null. Any other value goes through MySqlHelper.EscapeString, so quotes
            // inside a value do not end the quoted literal that the caller wraps around it.
            return value == null ? null : MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// 以反引号包裹标识符（库名、表名、字段名、索引名），并转义其中的反引号
        /// </summary>
        /// <param name="name">标识符</param>
        /// <returns>带反引号的标识符</returns>
        private static string QuoteIdentifier(string name)
        {
            // A null name becomes an empty identifier. Each backquote is doubled, so a`b becomes
            // `a``b`.
            return "`" + (name ?? string.Empty).Replace("`", "``") + "`";
        }

        #region 创建数据库

        /// <summary>
        /// 创建新的数据库
        /// </summary>
        /// <param name="databaseName">数据库名</param>
        /// <param name="databaseCollation">数据库字符集</param>
        /// <returns>执行结果</returns>
        public string CreateDatabase(string databaseName, DatabaseCollation databaseCollation)
        {
            string runRes = "OK";

            // show databases returns one row per schema in a column named Database. Reading it
            // first lets an existing schema be reported as NOK before CREATE is sent.
            string SQLString = "show databases";

            // 执行查询操作
            DataSet ds = DBClient.GetDataSet(Common.DbType, SQLString, "Show");
            // --检查数据库
            // 查询失败
            if (ds == null || ds.Tables.Count < 1 || ds.Tables[0] == null)
            {
                // MySqlClient.GetDataSet returns null on any connection or query exception, so
                // this branch covers both cases.
                runRes = "NOK 查询MySQL失败";
                return runRes;
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Both sides are upper-cased, so TestServer and TESTSERVER count as the same
                    // schema.
                    if (ds.Tables[0].Rows[i]["Database"].ToString().ToUpper() == databaseName.ToUpper())
                    {
                        runRes = "NOK 数据库已经存在，请先删除数据库！";
                        return runRes;
                    }
                }
            }

            #region 创建数据完整语句
            //对于任意字符集，总为对应的字符序列使用某个排序规则，为校对名称。每个字符集含有至少一种排序规则，而多数字符集又两种以上的排序规则。
            //为了觉得应该使用的字符集和校对，应该询问一下客户，他们的数据要使用的字符集，为这样的情况选择一个校对。
            //通常来讲，因为其位置作为顾客服务机构地址所在的地方，列出的第一个字符集，utf8，是一个好的选择。

            /* 作为字符序标内容
            字符序标：GBK 	全称：	GBK Character Set	缺省排序规则：	gbk_chinese_ci	
            字符序标：big5 	全称：	Big5 Traditional Chinese	缺省排序规则：	big5_chinese_ci	
            字符序标：GB2312	全称：	GB2312 Simplified Chinese	缺省 排序规则：	gb2312_chinese_ci	
            字符序标：utf8	        全称：	UTF-8 Unicode	        缺省排序规则：	utf8_general_ci	
            Collation参数值    说明
            gb2312_chinese_ci	中文简体字，不区分大小写
            gb2312_bin 	中文简体字，区分大小写
            gbk_chinese_ci	中文简繁字，不区分大小写

            gbk_bin	中文简繁字，区分大小写
            big5_chinese_ci	中文繁体字，不区分大小写
            big5_bin	中文繁体字，区分大小写
            utf8_general_ci	多国字，不区分大小写
            utf8_bin	多国字，区分大小写
            */
            #endregion

            StringBuilder sqlStr = new StringBuilder("CREATE SCHEMA ");
            sqlStr.AppendFormat("{0} ", QuoteIdentifier(databaseName));

            // The collation text comes from the enum member's description, read as
            // charset-collation. A description such as utf8-utf8_bin yields DEFAULT CHARACTER SET
            // utf8 COLLATE utf8_bin, while gbk-default yields only the character set.
            string collation = EnumHelper.GetDescription(databaseCollation);

            // SERVER_DEFAULT, or a description without a dash, adds no clause, so the server's
            // default character set applies.
            if (databaseCollation != DatabaseCollation.SERVER_DEFAULT && collation.Contains("-"))
            {
                // The text is split at the first dash only; everything after it becomes the
                // collation name.
                int position = collation.IndexOf("-");
                string charSet = collation.Substring(0, position);
                string collationType = collation.Substring(position + 1);
                sqlStr.AppendFormat("DEFAULT CHARACTER SET {0}", charSet);

                if (collationType != "default")
                {
                    sqlStr.AppendFormat(" COLLATE {0}", collationType);
                }
            }

            sqlStr.Append(";");

            int res = DBClient.GetExecute(Common.DbType, sqlStr.ToString());
            // MySQL reports one affected row for a successful CREATE SCHEMA. Only a positive count
            // counts as success, while -1 and -2 from the client mean failure.
            if (res > 0)
                runRes = "OK 创建数据库成功";
            else
                runRes = "NOK 创建数据库失败";

            return runRes;
        }
        #endregion

        #region 删除数据库
        /// <summary>
        /// 删除数据库
        /// </summary>
        /// <param name="DatabaseName">数据库名</param>
        /// <returns>执行结果</returns>
        public string DeleteDatabase(string DatabaseName)
        {
            string runRes = "OK";

            bool isDatabaseExist = false;

            string SQLString = "show databases";

            DataSet ds = DBClient.GetDataSet(Common.DbType, SQLString, "Show");
            // --检查数据库
            // 查询失败
            if (ds == null || ds.Tables.Count < 1 || ds.Tables[0] == null)
            {
                runRes = "NOK 查询MySQL失败";
                return runRes;
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                // --循环遍历找到由用户输入的需要删除的数据库
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // The loop stops at the first case-insensitive match. Without a match the
                    // method returns NOK and sends no DROP.
                    if (ds.Tables[0].Rows[i]["Database"].ToString().ToUpper() == DatabaseName.ToUpper())
                    {
                        isDatabaseExist = true;
                        break;
                    }
                }
            }
            if (!isDatabaseExist)
            {
                runRes = string.Format("NOK 数据库[{0}]不存在",DatabaseName);
                return runRes;
            }

            // The existence check above has already passed, so the statement carries no IF EXISTS.
            SQLString = string.Format("DROP DATABASE {0}", QuoteIdentifier(DatabaseName));

            int res = DBClient.GetExecute(Common.DbType, SQLString);

            // DROP DATABASE reports the number of tables dropped, which is 0 for an empty schema.
            // Any value of 0 or more is therefore success, and only the client's negative codes
            // mean failure.
            if (res >= 0)
                runRes = "OK 删除数据库成功";
            else
                runRes = "NOK 删除数据库失败";

            return runRes;
        }
        #endregion

        #region 增加数据表
        /// <summary>
        /// 创建数据表
        /// </summary>
        /// <param name="newTableInfo">包含了表格中的相关信息（数据库名，表格的所有字段名称，字段类型，对应长度，是否允许为空）</param>
        /// <returns>执行结果</returns>
        public string CreateTable(NewTableInfo newTableInfo)
        {
            string runRes = "OK";

            //-- 读取输入信息，作为建立新表格
            string databaseName = newTableInfo.DatabaseName;
            string tableName = newTableInfo.TableName;

            // The table is created only inside an existing schema. The check mirrors
            // DeleteDatabase and returns NOK when no row matches.
            bool isDatabaseExist = false;

            string SQLString = "show databases";
            // 执行查询操作
            DataSet ds = DBClient.GetDataSet(Common.DbType, SQLString, "Show");
            // --检查数据库
            // 查询失败
            if (ds == null || ds.Tables.Count < 1 || ds.Tables[0] == null)
            {
                runRes = "NOK 查询MySQL失败";
                return runRes;
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                // --循环遍历找到由用户输入的需要创建表格的数据库今天如经存在
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (ds.Tables[0].Rows[i]["Database"].ToString().ToUpper() == databaseName.ToUpper())
                    {
                        isDatabaseExist = true;
                        break;
                    }
                }
            }

            if (!isDatabaseExist)
            {
                runRes = string.Format("NOK 数据库[{0}]不存在",databaseName);
                return runRes;
            }

            //--检查数据表
            SQLString = string.Format("show tables from {0};", QuoteIdentifier(databaseName));

            // 执行查询操作
            ds = DBClient.GetDataSet(Common.DbType, SQLString, "tables");
            // --检查数据库
            // 查询失败
            if (ds == null || ds.Tables.Count < 1 || ds.Tables[0] == null)
            {
                // A failure of the second query, show tables, is reported with the same message as
                // the first.
                runRes = "NOK 查询MySQL失败";
                return runRes;
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                // --循环遍历找到由用户输入的需要排他的数据库是否已经存在
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // show tables returns a single column whose name includes the schema name, so
                    // the value is read by position 0 instead of by column name.
                    if (ds.Tables[0].Rows[i][0].ToString().ToUpper() == tableName.ToUpper())
                    {
                        runRes = string.Format("NOK 表[{0}]已经存在，请先删除表", tableName);
                        return runRes;
                    }
                }
            }

            // -- 构建创建Table的SQL
            //构建创建数据表的语句

            StringBuilder sqlStr = new StringBuilder("CREATE TABLE");
            // This opening parenthesis is closed at the end. Every column, key and index clause in
            // between ends with a comma, and the last one is removed before the closing
            // parenthesis.
            sqlStr.AppendFormat(" {0}.{1} (", QuoteIdentifier(databaseName), QuoteIdentifier(tableName));

            if (newTableInfo.IsPrimaryKeyUse)
            {
                sqlStr.AppendLine();
                // Me_ID is added as the first column. MySQL accepts AUTO_INCREMENT only on a key
                // column, which the PRIMARY KEY clause added under the same IsPrimaryKeyUse test
                // supplies.
                sqlStr.Append(" `Me_ID` INT NOT NULL AUTO_INCREMENT COMMENT '主键字段，自增长',");    
            }
            
            //字段输入类
            int fieldIndex = 0;
            foreach (TableFieldInfo field in newTableInfo.Fields)
            {
                sqlStr.AppendLine();
                //每个字段都是用判断是否为空的情况,给予字段名称
                if (string.IsNullOrEmpty(field.FieldName))
                {
                    // An empty name stops the method before any SQL is sent. fieldIndex counts
                    // positions in Fields from 0 and does not count Me_ID.
                    runRes = string.Format("NOK 第[{0}]列字段为空", fieldIndex);
                    return runRes;
                }

                sqlStr.AppendFormat(" {0}", QuoteIdentifier(field.FieldName));

                //获取字段类型,进行字段类型输入
                string dbDataType = EnumHelper.GetDescription(field.DbDataType);
                // The type keyword is the DbDataType member's description, or its name if it has
                // none.
                sqlStr.AppendFormat(" {0}", dbDataType);

                //对于“char 以及 varchar”类型的使用情况继续判断
                //不同的数据类型需要输入对应的字段长度
                
                switch (field.DbDataType)
                {
                    case DBDataType.VARCHAR:
                    case DBDataType.CHAR:
                        {
                            // Only VARCHAR and CHAR get a length. With the default DataLength of 0
                            // the text is (0).
                            sqlStr.AppendFormat("({0})", field.DataLength);

                            break;
                        }
                    case DBDataType.ENUM:
                    case DBDataType.SET:
                        {
                            // Each enumInfo value is escaped, quoted and followed by a comma, and
                            // the last comma is removed. For example, values a and b give
                            // ('a','b').
                            sqlStr.Append("(");
                            foreach (var enumKeyWord in field.enumInfo)
                            {
                                sqlStr.AppendFormat("'{0}',", EscapeValue(enumKeyWord));
                            }

                            sqlStr.Remove(sqlStr.Length - 1, 1);
                            sqlStr.Append(")");

                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
                

                
                //根据是否可以为null判断是否需要使用这个关键词
                if (field.IsNull)
                    sqlStr.Append(" NULL");
                else
                    sqlStr.Append(" NOT NULL");

                //判断是否需要的使用
                //是否需要该字段赋初值
                if (!string.IsNullOrEmpty(field.DefaultValue))
                {
                // The default is always written as a quoted string literal, and MySQL converts it
                // to the column's type.
                sqlStr.AppendFormat(" DEFAULT '{0}'", EscapeValue(field.DefaultValue));
                }
                //是否需要写入解释

                if (!string.IsNullOrEmpty(field.Comment))
                {
                    sqlStr.AppendFormat(" COMMENT '{0}'", EscapeValue(field.Comment));
                }

                //需要注意的是MySQL数据库的默认设置：数据库表字段都允许为空，想要明确的内容必须使用prime key强制设定为非空

                sqlStr.Append(",");

                // fieldIndex counts only columns that passed the name check, so the index in the
                // error message matches the position in Fields.
                fieldIndex++;
            }

            //如果使用了主键的情况
            //，使用“PRIMARY KEY (`name`),”语法进行主键设置
            if (newTableInfo.IsPrimaryKeyUse)
            {
                sqlStr.AppendLine();
                // Me_ID is named here as a literal, which must stay equal to the column name
                // written above.
                sqlStr.AppendFormat(" PRIMARY KEY (`{0}`),", "Me_ID");
            }

            //检查是否需要创建索引字段

            if (newTableInfo.IndexInfo != null && newTableInfo.IndexInfo.Count > 0)
            {
                //给dtl的词尾追加
                foreach (var item in newTableInfo.IndexInfo)
                {
                    sqlStr.AppendLine();
                    // The index clause is the IndexType description followed by the quoted index
                    // name and its field list, for example INDEX-type text `TestIndex`(`Col1`(4)
                    // order).
                    string indexType = EnumHelper.GetDescription(item.DbIndexType);
                    sqlStr.AppendFormat(" {0} {1}(", indexType, QuoteIdentifier(item.IndexName));

                    foreach (var indexField in item.IndexFields)
                    {
                        sqlStr.AppendFormat("{0}", QuoteIdentifier(indexField.FieldName));
                        //需要设置长度的情况,就增加长度限制
                        if (indexField.indexLength > 0)
                        {
                            // The default indexLength of -1, or a value of 0, leaves the length
                            // out and indexes the whole column.
                            sqlStr.AppendFormat("({0})", indexField.indexLength);
                        }

                        // The order keyword is the IndexOrder member's description, and each field
                        // entry ends with a space, the keyword and a comma.
                        string indexOreder = EnumHelper.GetDescription(indexField.Order);
                        sqlStr.AppendFormat(" {0},",indexOreder);
                    }
                    // This removes the comma after the index's last field, and the clause is then
                    // closed with a parenthesis and a comma.
                    sqlStr.Remove(sqlStr.Length-1, 1);

                    sqlStr.Append("),");
                }

            }

            // This removes the comma after the last clause, whether that is a column, the primary
            // key or an index.
            sqlStr.Remove(sqlStr.Length - 1, 1);
            sqlStr.Append(")");

            // TableEngine.Default leaves ENGINE out, so the server's default engine applies.
            if (newTableInfo.tableEngine != TableEngine.Default)
            {
                sqlStr.AppendLine();
                sqlStr.AppendFormat("ENGINE = {0}", EnumHelper.GetDescription(newTableInfo.tableEngine));
            }

            sqlStr.Append(";");

            // 创建表格操作
            int res = DBClient.GetExecute(Common.DbType, sqlStr.ToString());

            // A successful CREATE TABLE reports 0 rows, so 0 counts as success here.
            if (res >= 0)
                runRes = string.Format("OK 创建表[{0}]成功",newTableInfo.TableName);
            else
                runRes = string.Format("NOK 创建表[{0}]失败", newTableInfo.TableName);


            return runRes;
        }
        #endregion

        #region 删除数据表
        /// <summary>
        /// 删除数据表
        /// </summary>
        /// <param name="DatabaseName">数据库名字</param>
        /// <param name="TableName">数据表名字</param>
        /// <returns>执行结果</returns>
        public string DeleteTable(string DatabaseName, string TableName)
        {
            string runRes = "OK";

            bool isDatabaseExist = false;

            //--检查数据库
            string SQLString = "show databases";

            // 执行查询操作
            DataSet ds = DBClient.GetDataSet(Common.DbType, SQLString, "Show");
            // --检查数据库
            // 查询失败
            if (ds == null || ds.Tables.Count < 1 || ds.Tables[0] == null)
            {
                runRes = "NOK 查询MySQL失败";
                return runRes;
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                // --循环遍历找到由用户输入的需要排他的数据库是否已经存在
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (ds.Tables[0].Rows[i]["Database"].ToString().ToUpper() == DatabaseName.ToUpper())
                    {
                        isDatabaseExist = true;
                        break;
                    }
                }
            }


            if (!isDatabaseExist)
            {
                runRes = string.Format("NOK 数据库[{0}]不存在", DatabaseName);
                return runRes;
            }

            //--检查数据表
            SQLString = string.Format("show tables from {0};", QuoteIdentifier(DatabaseName));

            // 执行查询操作
            ds = DBClient.GetDataSet(Common.DbType, SQLString, "tables");
            // --检查数据库
            // 查询失败
            if (ds == null || ds.Tables.Count < 1 || ds.Tables[0] == null)
            {
                runRes = "NOK 查询MySQL失败";
                return runRes;
            }

            bool isTableExist = false;

            if (ds.Tables[0].Rows.Count > 0)
            {
                // --循环遍历找到由用户输入的需要删除的数据库
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // As in CreateTable, the table name is read from column 0 and compared
                    // case-insensitively.
                    if (ds.Tables[0].Rows[i][0].ToString().ToUpper() == TableName.ToUpper())
                    {
                        isTableExist = true;
                        break;
                    }
                }
            }

            if (!isTableExist)
            {
                runRes = string.Format("NOK 表[{0}]不存在", TableName);
                return runRes;
            }

            // Both the schema and the table name are quoted, because the connection string names
            // no database.
            SQLString = string.Format("DROP TABLE {0}.{1};", QuoteIdentifier(DatabaseName), QuoteIdentifier(TableName));

            int res = DBClient.GetExecute(Common.DbType, SQLString);

            if (res >= 0)
                runRes = string.Format("OK 删除表[{0}]成功",TableName);
            else
                runRes = string.Format("NOK 删除表[{0}]失败", TableName);

            return runRes;
        }


        #endregion

        #region 数据表其他操作方法

        #region 获取数据集DataSet
        /// <summary>
        /// 获取数据集DataSet
        /// </summary>
        /// <param name="SelectSQL">sql查询语句</param>
        /// <param name="TableName">表名字</param>
        /// <returns>返回数据集</returns>
        public DataSet GetDataSet(string SelectSQL, string TableName)
        {
            // The query runs on a new connection to Common.DbType, and the result is null on any
            // error.
            return DBClient.GetDataSet(Common.DbType, SelectSQL, TableName);
        }

        #endregion
        #region 执行SQL语句
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="SQLString">sql执行语句</param>
        /// <returns>执行结果</returns>
        public int GetExcute(string SQLString)
        {
            // The call returns the affected-row count, or -1 or -2 from MySqlClient on failure.
            return DBClient.GetExecute(Common.DbType, SQLString);

        }
        #endregion

        #endregion
    }
}
