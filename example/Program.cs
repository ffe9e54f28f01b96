/*
 * Runs a MySQLHelper demo with the settings in Common. It creates ExampleDb with one VARCHAR(100)
 * column and hands each command-line argument to an SQLCommitAsyn background writer. After
 * waiting, it reads the rows back through GetDataSet and prints them, then drops the table and the
 * database, printing each helper result as returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using DatabaseClient;
using DatabaseClient.DBHelper;

namespace Example
{
    /// <summary>
    /// 示例：建库建表，异步插入命令行给出的每个值，读回并打印，然后删除表和库
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            Common.DbType = "127.0.0.1";
            Common.UserId = "root";
            // With DB_PASSWORD unset the password is empty.
            Common.Password = Environment.GetEnvironmentVariable("DB_PASSWORD") ?? "";

            IDatabaseHelper helper = new MySQLHelper();
            Console.WriteLine("CreateDatabase: " + helper.CreateDatabase("ExampleDb", DatabaseCollation.UTF8_DEFAULT));

            NewTableInfo table = new NewTableInfo();
            table.DatabaseName = "ExampleDb";
            table.TableName = "ExampleTable";
            TableFieldInfo field = new TableFieldInfo();
            field.FieldName = "Value";
            field.DbDataType = DBDataType.VARCHAR;
            field.DataLength = 100;
            table.Fields.Add(field);
            Console.WriteLine("CreateTable: " + helper.CreateTable(table));

            // Each Add takes one value per listed column, in the same order, so every argument
            // becomes a one-column row.
            SQLCommitAsyn commit = new SQLCommitAsyn("ExampleDb", "ExampleTable", new List<string> { "Value" });
            commit.start();
            foreach (string value in args)
            {
                commit.Add(new List<string> { value });
            }
            // 等待后台线程提交一轮
            Thread.Sleep(1000);
            // Once stopped, later Adds are not committed; the read below shows only what the
            // background thread wrote before this.
            commit.stop();

            // Me_ID is the auto-increment key CreateTable adds by default, so ordering by it lists
            // rows in insert order.
            DataSet ds = helper.GetDataSet("SELECT `Me_ID`, `Value` FROM `ExampleDb`.`ExampleTable` ORDER BY `Me_ID`", "ExampleTable");
            // GetDataSet returns null on failure, hence the checks here and below.
            Console.WriteLine("GetDataSet: " + (ds == null ? "null" : ds.Tables["ExampleTable"].Rows.Count + " rows"));
            if (ds != null)
            {
                foreach (DataRow row in ds.Tables["ExampleTable"].Rows)
                {
                    Console.WriteLine(row["Me_ID"] + "\t" + row["Value"]);
                }
            }

            Console.WriteLine("DeleteTable: " + helper.DeleteTable("ExampleDb", "ExampleTable"));
            Console.WriteLine("DeleteDatabase: " + helper.DeleteDatabase("ExampleDb"));
        }
    }
}
