/*
 * Static logging helper that sends messages to the Unity console and appends them to a text file
 * under the persistent data path. Each level method checks the shared minimum level first, and
 * format overloads build the string and pass it to the plain overload. The first file write in a
 * run deletes the existing file, so it holds only the current session.
 */
using System;
using System.Text;
using UnityEngine;
using System.IO;

namespace Log
{
    public class Logger
    {
        /// <summary>
        /// Levels compare by their numeric order: a message is logged only when its level is at or
        /// above mLogType, and None sits above every level, so it silences all output.
        /// </summary>
        public enum LogType
        {
            Info,

            Warning,

            Error,

            Exception,

            None,
        }

        static LogType mLogType = LogType.Info;
        static string path = Application.persistentDataPath + "/Log.txt";
        /// <summary>
        /// Cleared by the first WriteToFile call so ResetFile runs once per process.
        /// </summary>
        static bool launch = true;

        public static void SetLogType(LogType type)
        {
            mLogType = type;
        }

        public static void Info(String msg)
        {
            if (mLogType > LogType.Info)
            {
                return;
            }

            Debug.Log(msg);

            WriteToFile(msg, LogType.Info);
        }


        public static void Info(string format, params object[] args)
        {
            // A null or empty format is dropped silently, since string.Format throws on a null
            // format.
            if (string.IsNullOrEmpty(format))
                return;

            var info = string.Format(format, args);

            Info(info);
        }


        public static void Warning(string msg)
        {
            if (mLogType > LogType.Warning)
            {
                return;
            }

            Debug.LogWarning(msg);

            WriteToFile(msg, LogType.Warning);
        }

        public static void Warning(string format, params object[] args)
        {
            if (string.IsNullOrEmpty(format))
                return;

            var info = string.Format(format, args);

            Warning(info);
        }

        public static void Error(string msg)
        {
            if (mLogType > LogType.Error)
            {
                return;
            }

            Debug.LogError(msg);

            WriteToFile(msg, LogType.Error);
        }

        public static void Error(string format, params object[] args)
        {
            if (string.IsNullOrEmpty(format))
                return;

            var info = string.Format(format, args);

            Error(info);
        }

        public static void Exception(Exception e)
        {
            // A null exception is ignored.
            if (e != null && mLogType <= LogType.Exception)
            {
                Debug.LogException(e);

                WriteToFile(e.ToString(), LogType.Exception);
            }
        }

        protected static void WriteToFile(String msg, LogType type = LogType.Info)
        {
            if (launch)
            {
                ResetFile();
                launch = false;
            }

            DateTime now = DateTime.Now;
            string time = now.ToString("yyyy-MM-dd HH:mm:ss");

            // The file is opened in append mode as UTF-8, and opened and closed for each message.
            using (StreamWriter writer = new StreamWriter(path, true,Encoding.UTF8))
            {
                // WriteLine already ends the line, so the extra line break leaves a blank line
                // between entries.
                writer.WriteLine(type.ToString() + ": " + msg + "  " + time + "\r\n");
            }
        }

        protected static void ResetFile()
        {
            //判断文件是否存在
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }

}
