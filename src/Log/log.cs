/*
 * Appends text to files under the static logPath, one subfolder per log kind, encoding the text as
 * gb2312. logFile writes to a daily file named after the local date. logFailData writes to a file
 * name chosen by the caller. logRunFileAsyn wraps logFile and sends any exception text to the
 * Error folder. Every writer holds the same static lock while it creates the folder and file and
 * appends, so concurrent callers write one at a time.
 */
using System;
using System.Text;
using System.IO;

namespace Log
{
    class Log
    {
         //设定日志文件目录为应用程序所在目录
        public static string logPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\";
        /// <summary>
        /// Every writer here takes this lock, so two threads never open the same file at once.
        /// </summary>
        private static object o_lock = new object();

        /// <summary>
        /// 创建文件夹和文件文件夹存在，如果文件夹不存在则创建，如果日志文件不存在则创建
        /// </summary>
        /// <param name="FolderName">文件夹名称</param>
        /// <param name="log">日志内容</param>

        public static void logRunFileAsyn(string FolderName, string log)
        {
            try
            {
                logFile(FolderName, log);
            }
            catch (Exception e)
            {
                // The exception text goes to the Error folder. If that write also throws, the
                // exception reaches the caller.
                logFile("Error", e.ToString());
            }
        }


        public static void logFailData(string FolderName, string fileName, string info)
        {
            try
            {
                lock (o_lock)
                {
                    // logPath is joined directly with the folder name, so it must end with a
                    // backslash. The default built from ApplicationBase adds one.
                    string backUpFile = logPath + FolderName + "\\";

                    var strFile = backUpFile + fileName;
                    if (!Directory.Exists(backUpFile))
                    {
                        Directory.CreateDirectory(backUpFile);
                    }
                    StreamWriter sr = null;
                    if (!File.Exists(strFile))
                    {
                        FileStream fs = File.Create(strFile);
                        fs.Close();
                    }
                    // Opening the writer in append mode adds to the file, so repeated calls with
                    // the same fileName accumulate text.
                    sr = new StreamWriter(strFile, true, System.Text.Encoding.GetEncoding("gb2312"));
                    sr.Write(info);
                    sr.Close();
                    sr.Dispose();
                }
            }
            catch (Exception e)
            {
                logFile("Error", e.ToString());
            }
        }

        /// <summary>
        /// 创建文件夹和文件文件夹存在，如果文件夹不存在则创建，如果日志文件不存在则创建
        /// </summary>
        /// <param name="FolderName">文件夹名称</param>
        /// <param name="info">日志内容</param>

        public static void logFile(string FolderName, string info)
        {
            lock (o_lock)
            {
                string logFile = logPath + FolderName + "\\";

                // Files are grouped by the local date, so for example every Write entry on the
                // same day goes to Write\2015-04-16.log.
                string strFile = logFile + System.DateTime.Now.ToString("yyyy-MM-dd") + ".log";
                if (!Directory.Exists(logFile))
                {
                    Directory.CreateDirectory(logFile);
                }
                StreamWriter sr = null;
                if (!File.Exists(strFile))
                {
                    FileStream fs = File.Create(strFile);
                    fs.Close();
                }
                sr = new StreamWriter(strFile, true, System.Text.Encoding.GetEncoding("gb2312"));
                // info is written as given with no line break added, so callers append their own
                // \r\n.
                sr.Write(info);
                sr.Close();
                sr.Dispose();
            }
        }
    }
}
