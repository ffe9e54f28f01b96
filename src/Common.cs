/*
 * Runs a sample sequence against a MySQL server. It first overwrites the static connection
 * settings that every client reads, then creates a schema and a two-column table with one index
 * through MySQLHelper. It then queues inserts in SQLCommitAsyn, lets its background threads work,
 * and stops it. Each helper call returns text starting with OK or NOK, and the sample does not
 * check it.
 */
using System.Collections.Generic;
using System.Data;
using System.Threading;
using DatabaseClient.SqlClient;
using DatabaseClient.DBHelper;

namespace DatabaseClient
{
    public class Common
    {
        public void test()
        {
            // DbType, UserId and Password are static, and MySqlClient reads them on every
            // connection. These assignments therefore change the server and login for every helper
            // and committer in the process, not only for this method.
            DbType = "127.0.0.1";
            UserId = "root";
            Password = "";

            IDatabaseHelper ih = new MySQLHelper();

            #region 创建数据库

            // If the schema already exists, res holds NOK, but CreateTable below still runs
            // against the existing schema.
            string res = ih.CreateDatabase("TestServer", DatabaseCollation.SERVER_DEFAULT);

            #endregion

            #region 创建数据表
            NewTableInfo newTableInfo = new NewTableInfo();

            newTableInfo.DatabaseName = "TestServer";
            newTableInfo.TableName = "TestTable";
            newTableInfo.IsPrimaryKeyUse = true;
            // Any engine other than TableEngine.Default makes CreateTable append an ENGINE clause
            // built from the enum's description.
            newTableInfo.tableEngine = TableEngine.MyISAM;

            List<TableFieldInfo> fields = new List<TableFieldInfo>();
            TableFieldInfo tableField = new TableFieldInfo();
            //测试普通的VARCHAR类型
            tableField.FieldName = "Col1";
            tableField.DbDataType = DBDataType.VARCHAR;
            // DataLength is used only for VARCHAR and CHAR, where it appends (20) after the type
            // text.
            tableField.DataLength = 20;
            tableField.IsNull = true;
            // A non-empty DefaultValue is escaped and written as DEFAULT 'Test'.
            tableField.DefaultValue = "Test";
            tableField.Comment = "测试字段1";
            fields.Add(tableField);

            tableField = new TableFieldInfo();
            //测试普通的DATETIME类型
            tableField.FieldName = "Col2";
            tableField.DbDataType = DBDataType.DATETIME;
            // Col2 gets no length suffix, because DATETIME is not one of the types that take one.
            tableField.IsNull = false;
            tableField.Comment = "测试字段2";

            fields.Add(tableField);


            newTableInfo.Fields = fields;


            //索引字段设置
            TableIndexInfo index;
            index = new TableIndexInfo();
            index.IndexName = "TestIndex";
            index.DbIndexType = IndexType.INDEX;
            index.IndexFields = new List<IndexFieldInfo>();
            IndexFieldInfo infoField = new IndexFieldInfo();
            infoField.FieldName = "Col1";
            // Because indexLength is greater than 0, the index lists Col1 as `Col1`(4), which
            // indexes only a prefix of the column.
            infoField.indexLength = 4;
            infoField.Order = IndexOrder.ASC;
           

            index.IndexFields.Add(infoField);
            // NewTableInfo initialises IndexInfo itself, so Add works without a list being
            // assigned first.
            newTableInfo.IndexInfo.Add(index);


            res = ih.CreateTable(newTableInfo);
            #endregion

            #region 异步插入数据库

            List<string> FieldInfo = new List<string>();
            FieldInfo.Add("Col1");
            FieldInfo.Add("Col2");


            // The constructor copies FieldInfo into its own list, and Add(List<string>) later uses
            // that copy as the column list.
            SQLCommitAsyn sca = new SQLCommitAsyn("TestServer", "TestTable", FieldInfo);
            sca.isLogEnable = true;
            sca.strLogPath = @"C:\MyLog\InsertAsynLog\";

            // start launches the commit and logging threads. Statements added before start only
            // wait in the queue.
            sca.start();

            //方法二
            string str0 = "Insert into `TestServer`.`TestTable` (`Col1`,Col2) Values({0},{1}) ";
            sca.Add(str0);
           

            List<string> list = new List<string>();
            list.Add("asdfasdfdsaf");
            list.Add("2015-04-16 12:00:00");

            // This builds Insert into `TestServer`.`TestTable` (`Col1`,`Col2`)
            // Values('asdfasdfdsaf','2015-04-16 12:00:00'); from the constructor's columns.
            sca.Add(list);


            // This produces the same INSERT text, but it takes the columns from this call instead
            // of from the constructor.
            sca.Add(FieldInfo,list);

            
            // stop aborts both threads at once, so the committer is first given time to send the
            // queue and the logger a 500 ms pass to write its lines.
            Thread.Sleep(1000);
            sca.stop();
            #endregion


        }

       

        public static string DbType = "203.0.113.10";
        public static string UserId = "root";
        public static string Password = "<password>";

    }
}
