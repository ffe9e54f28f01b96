/*
 * Batches INSERT statements and sends them to MySQL from a background thread, with a second thread
 * writing results to files. Add may be called from any thread and appends to ListCommitStr under
 * its own lock. The commit thread takes the whole queue about every millisecond and sends it as
 * one START TRANSACTION…COMMIT text through MySqlClient. It then queues a result line, the failed
 * batch text, or the exception text in three lists, each with its own lock. The logging thread
 * empties those lists every 500 ms through Log. start must be called before anything is sent, and
 * stop aborts both threads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Log;

namespace DatabaseClient
{
    //异步插入数据库
    public class SQLCommitAsyn
    {
        #region 构造函数

        /// <summary>
        /// FieldList is copied, so the caller's list may change afterwards. The copy is the column
        /// list that Add(List&lt;string&gt;) uses.
        /// </summary>
        public SQLCommitAsyn(string DatabaseName, string TableName, List<string> FieldList)
        {
            P_DbName = DatabaseName;
            P_tableName = TableName;
            ListFieldName.AddRange(FieldList);
        }
        #endregion

        #region 属性
        //此模块的线程
        private Thread thdScanLog;
        private Thread thdCommitSQL;

        /// <summary>
        /// This setting gates only the writing of result lines. Failed batches and exception texts
        /// are written to files whether it is on or off.
        /// </summary>
        public bool isLogEnable
        {
            get { return P_islogEnable; }
            set { P_islogEnable = value; }
        }

        /// <summary>
        /// The setter replaces the static Log.logPath, so it affects every log writer in the
        /// process. The path must end with a backslash because folder names are appended directly.
        /// </summary>
        public string strLogPath
        {
            get { return Log.Log.logPath; }
            set{Log.Log.logPath = value;}
        }
        private string P_DbName = string.Empty;
        private string P_tableName = string.Empty;

        private List<string> ListFieldName = new List<string>();

        private bool P_islogEnable = false;

        //方法类
        private IDatabeseClient mySqlClient = new DatabaseClient.SqlClient.MySqlClient();

        //正常信息
        private bool P_isCommitStart = false;
        private bool P_isLogging = false;

        private List<string> listLogStr = new List<string>();
        private object o_LockLog = new object();


        //异常信息
        private List<string> ListErrorlogStr = new List<string>();
        private object o_LockErrorLog = new object();

        private List<string> ListCommitFail = new List<string>();
        private object o_LockFailCommitLog = new object();
        //操作队列
        private List<string> ListCommitStr = new List<string>();
        private object o_LockCommitStrList = new object();
        #endregion

        #region 方法

        public void start()
        {
            // Both flags are set before the threads start; otherwise the while loops would exit on
            // their first check.
            P_isCommitStart = true;
            P_isLogging = true;

            // Background threads do not keep the process alive after the main thread ends.
            thdScanLog = new Thread(LoggingAsyn);
            thdScanLog.IsBackground = true;
            thdScanLog.Start();
           
            thdCommitSQL = new Thread(commitSQLAsyn);
            thdCommitSQL.IsBackground = true;
            thdCommitSQL.Start();
        }

        public void stop()
        {
            // Statements still waiting in ListCommitStr when the commit thread is aborted stay
            // there and are not sent.
            P_isCommitStart = false;
            if (thdCommitSQL != null)
            {
                thdCommitSQL.Abort();
                thdCommitSQL = null;
            }

            P_isLogging = false;
            if (thdScanLog != null)
            {
                thdScanLog.Abort();
                thdScanLog = null;
            }
        }

        //转义插入值中的特殊字符
        private static string EscapeValue(string value)
        {
            return value == null ? null : MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        //以反引号包裹库名、表名、字段名，并转义其中的反引号
        private static string QuoteIdentifier(string name)
        {
            return "`" + (name ?? string.Empty).Replace("`", "``") + "`";
        }

        public void Add(string sqlString)
        {
            lock (o_LockCommitStrList)
            {
                ListCommitStr.Add(sqlString);
            }
        }

        public void Add(List<string> insertData)
        {
            // For columns a and b this builds Insert into `db`.`table` (`a`,`b`) Values('x','y');.
            StringBuilder strItem = new StringBuilder("Insert into");
            strItem.AppendFormat(" {0}.{1} (", QuoteIdentifier(P_DbName), QuoteIdentifier(P_tableName));

            foreach (var item in ListFieldName)
            {
                strItem.AppendFormat("{0},", QuoteIdentifier(item));
            }

            strItem.Remove(strItem.Length - 1, 1);
            strItem.Append(") Values(");

            foreach (var item in insertData)
            {
                // Every value is escaped and quoted as a string literal, numbers and dates
                // included, and MySQL converts them to the column types.
                strItem.AppendFormat("'{0}',", EscapeValue(item));
            }

            strItem.Remove(strItem.Length - 1, 1);
            // The closing semicolon lets the statements be joined back to back inside one
            // transaction text.
            strItem.Append(");");

            lock (o_LockCommitStrList)
            {
                ListCommitStr.Add(strItem.ToString());
            }
        }
        //非字串内容 需要“ ' ”
        public void Add(List<string> fields ,List<string> insertData)
        {
            // This builds the same text as Add(List<string>), but it takes the columns from this
            // call instead of from the constructor.
            StringBuilder strItem = new StringBuilder("Insert into ");
            strItem.AppendFormat("{0}.{1} (", QuoteIdentifier(P_DbName), QuoteIdentifier(P_tableName));

            foreach (var item in fields)
            {
                strItem.AppendFormat("{0},", QuoteIdentifier(item));
            }

            strItem.Remove(strItem.Length - 1, 1);
            strItem.Append(") Values(");

            foreach (var item in insertData)
            {
                strItem.AppendFormat("'{0}',", EscapeValue(item));
            }

            strItem.Remove(strItem.Length - 1, 1);
            strItem.Append(");");

            lock (o_LockCommitStrList)
            {
                ListCommitStr.Add(strItem.ToString());
            }
        }

        //向数据库插入数据，插入完成之后，清理插入成功的字符串序列

        private void commitSQLAsyn()
        {
            while (P_isCommitStart)
            {
                try
                {
                    List<string> _listCommitStr = new List<string>();
                    if (ListCommitStr.Count > 0)
                    {
                        lock (o_LockCommitStrList)
                        {
                            // The queue is copied and cleared under the lock, so producers wait
                            // only for the copy and not for the database call.
                            _listCommitStr.AddRange(ListCommitStr);
                            ListCommitStr.Clear();
                        }
                    }

                    int count = _listCommitStr.Count;

                    // An empty queue only sleeps for 1 ms before checking again.
                    if (count == 0)
                    {
                        Thread.Sleep(1);
                        continue;
                    }

                    // The batch is sent as one text, for example START
                    // TRANSACTION;stmt1;stmt2;COMMIT;, so every queued statement must end with a
                    // semicolon.
                    StringBuilder sqlBuider = new StringBuilder("START TRANSACTION;");
                    foreach (var item in _listCommitStr)
                    {
                        sqlBuider.Append(item);
                    }

                    sqlBuider.Append("COMMIT;");

                    string SQLString = sqlBuider.ToString();

                    DateTime t1 = DateTime.Now;
                    // res is the total of affected rows across the batch, so three single-row
                    // inserts give 3. The client returns -1 on any exception.
                    int res = mySqlClient.GetExecute(Common.DbType, SQLString);
                    DateTime t2 = DateTime.Now;

                    TimeSpan t = t2 - t1;
                    double timespan = t.TotalMilliseconds;


                    // A result of 0 means nothing was inserted and counts as a failure, so that
                    // batch is also saved to a file.
                    if (res > 0)
                    {
                        if (P_islogEnable)
                        {
                            string infoStr = string.Format("{0} 插入成功   Count[{1}]    TimeSpan[{2}]   RES[{3}]", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), count, timespan, res);

                            lock (o_LockLog)
                            {
                                listLogStr.Add(infoStr);
                            }

                        }
                    }
                    else
                    {
                        //打印日志
                        string infoStr = string.Format("{0} 插入失败   Count[{1}]    TimeSpan[{2}]   RES[{3}]", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), count, timespan, res);
                        lock (o_LockLog)
                        {
                            listLogStr.Add(infoStr);
                        }

                        lock (o_LockFailCommitLog)
                        {
                            // The full batch text, including the transaction commands, is kept so
                            // that it can be written to a file of its own.
                            ListCommitFail.Add(SQLString);
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception thrown in this pass is queued as text and written to the Error
                    // folder by the logging thread.
                    string logStr = string.Format("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), e.ToString());
                    lock (o_LockErrorLog)
                    {
                        ListErrorlogStr.Add(logStr);
                    }
                }
                Thread.Sleep(1);
            }
        }

        private void LoggingAsyn()
        {
            while (P_isLogging)
            {
                if (P_islogEnable)
                {
                    List<string> _listLogStr = new List<string>();
                    lock (o_LockLog)
                    {
                        _listLogStr.AddRange(listLogStr);
                        listLogStr.Clear();
                    }

                    string logInfo = string.Empty;
                    foreach (var item in _listLogStr)
                    {
                        logInfo += item;
                        logInfo += "\r\n";
                    }

                    // The write runs on every 500 ms pass while logging is enabled, even with no
                    // lines, so it appends an empty string to that day's Write file.
                    Log.Log.logRunFileAsyn("Write", logInfo);
                }

                if (ListCommitFail.Count > 0)
                {
                    List<string> _ListCommitFail = new List<string>();
                    lock (o_LockFailCommitLog)
                    {
                        _ListCommitFail.AddRange(ListCommitFail);
                        ListCommitFail.Clear();
                    }

                    int fileCount = 0;
                    foreach (var item in _ListCommitFail)
                    {
                        fileCount++;
                        // The name is a timestamp to the millisecond followed by a running count.
                        // For example, 20150416120000123 with count 1 gives
                        // 201504161200001231.txt, which keeps names apart when several are made in
                        // the same millisecond.
                        string fileName = DateTime.Now.ToString("yyyyMMddHHmmssfff") + fileCount + ".txt";
                        Log.Log.logFailData("InsertFailData", fileName, item);
                    }

                }

                if (ListErrorlogStr.Count > 0)
                {
                    List<string> _ListErrorlogStr = new List<string>();
                    lock (o_LockErrorLog)
                    {
                        _ListErrorlogStr.AddRange(ListErrorlogStr);
                        ListErrorlogStr.Clear();
                    }

                    string logInfo = string.Empty;
                    foreach (var item in _ListErrorlogStr)
                    {
                        logInfo += item;
                        logInfo += "\r\n";
                    }

                    // Exception lines are joined with \r\n and appended to that day's file in the
                    // Error folder.
                    Log.Log.logFile("Error", logInfo);
                }

                Thread.Sleep(500);
            }
        }

        #endregion

    }
}
