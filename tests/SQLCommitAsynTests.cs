/*
 * Integration tests for SQLCommitAsyn. Each test queues rows for dbc_async.t, starts the
 * background commit, and polls the table and the log folder until the batch result appears. Each
 * test instance gets its own log folder. Dispose removes that folder after the commit is stopped
 * and the database dropped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using DatabaseClient;
using DatabaseClient.DBHelper;
using Xunit;

namespace DatabaseClient.Tests
{
    public class SQLCommitAsynTests : Server
    {
        /// <summary>
        /// The trailing backslash matters: the log paths below append folder names with backslash
        /// separators.
        /// </summary>
        private readonly string logPath = Path.Combine(Path.GetTempPath(), "dbc_log_" + Guid.NewGuid().ToString("N")) + "\\";
        private readonly SQLCommitAsyn commit;

        public SQLCommitAsynTests() : base("dbc_async")
        {
            Helper.CreateDatabase("dbc_async", DatabaseCollation.UTF8_DEFAULT);
            NewTableInfo table = new NewTableInfo();
            table.DatabaseName = "dbc_async";
            table.TableName = "t";
            foreach (string name in new[] { "Col1", "Col2" })
            {
                TableFieldInfo field = Field(name, DBDataType.VARCHAR);
                field.DataLength = 20;
                table.Fields.Add(field);
            }
            Helper.CreateTable(table);

            commit = new SQLCommitAsyn("dbc_async", "t", new List<string> { "Col1", "Col2" });
            commit.strLogPath = logPath;
        }

        public override void Dispose()
        {
            // Stopping first ends the background work before the database it writes into is
            // dropped.
            commit.stop();
            base.Dispose();
            if (Directory.Exists(logPath))
            {
                Directory.Delete(logPath, true);
            }
        }

        private string[] Values()
        {
            return Rows("SELECT Col1, Col2 FROM dbc_async.t ORDER BY Me_ID").Cast<System.Data.DataRow>().Select(r => r[0] + "," + r[1]).ToArray();
        }

        /// <summary>Waits up to ten seconds for the condition.</summary>
        private static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
            // This final assert makes a timeout fail the test.
            Assert.True(condition());
        }

        private string WriteLog()
        {
            // One write log per day under Write, named by the current date; a missing file reads
            // as empty.
            string file = logPath + "Write\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".log";
            return File.Exists(file) ? Read(file) : "";
        }

        private static string Read(string file)
        {
            // Logs are decoded as gb2312 so the Chinese status text can be matched.
            return Encoding.GetEncoding("gb2312").GetString(File.ReadAllBytes(file));
        }

        [Fact]
        public void QueuedInserts_AreCommittedInOneBatch_AndLogged()
        {
            commit.isLogEnable = true;
            // All three Add forms are queued before start, so one pass commits them together:
            // values for every column, a raw statement, and a named subset that leaves Col1 empty.
            commit.Add(new List<string> { "it's", "中文" });
            commit.Add("Insert into `dbc_async`.`t` (`Col1`,`Col2`) Values('b','c');");
            commit.Add(new List<string> { "Col2" }, new List<string> { "x" });

            commit.start();

            WaitFor(() => Values().Length == 3);
            Assert.Equal(new[] { "it's,中文", "b,c", ",x" }, Values());
            WaitFor(() => WriteLog().Contains("插入成功   Count[3]"));
        }

        [Fact]
        public void FailingBatch_CommitsNothing_AndIsWrittenToFailDataAndWriteLog()
        {
            commit.isLogEnable = true;
            commit.Add(new List<string> { "中文", "a" });
            commit.Add("Insert into `dbc_async`.`missing` (`Col1`) Values('b');");

            commit.start();

            string failData = logPath + "InsertFailData\\";
            WaitFor(() => Directory.Exists(failData) && Directory.GetFiles(failData).Length > 0);
            WaitFor(() => WriteLog().Contains("插入失败   Count[2]"));
            // One bad statement leaves the table empty, and the whole transaction text is saved as
            // a single fail-data file.
            Assert.Empty(Values());
            string[] files = Directory.GetFiles(failData);
            Assert.Single(files);
            Assert.Equal("START TRANSACTION;Insert into `dbc_async`.`t` (`Col1`,`Col2`) Values('中文','a');Insert into `dbc_async`.`missing` (`Col1`) Values('b');COMMIT;",
                Read(files[0]));
        }

        [Fact]
        public void Stop_EndsTheThreads_AndWithoutLogEnableNoWriteLog()
        {
            commit.start();
            commit.Add(new List<string> { "a", "b" });
            WaitFor(() => Values().Length == 1);

            commit.stop();
            // After stop this row is never written, even after a second's wait.
            commit.Add(new List<string> { "c", "d" });
            Thread.Sleep(1000);

            Assert.Single(Values());
            // Without setting isLogEnable, no Write folder is created.
            Assert.False(Directory.Exists(logPath + "Write\\"));
        }
    }
}
