using System;
using System.IO;

namespace Galsaro
{
    /// <summary>
    /// Levelled logging to the console logger and to galsaro.log in the folder SetFileLogPath names.
    /// Either may be missing; then the line goes only where it can.
    /// </summary>
    public class LoggerSystem : Singleton<LoggerSystem>
    {
        private Logger mConsole;
        private string mFilePath;

        public void SetConsoleLogger(Logger logger)
        {
            mConsole = logger;
        }

        public void SetFileLogPath(string dir)
        {
            Directory.CreateDirectory(dir);
            mFilePath = Path.Combine(dir, "galsaro.log");
        }

        public void Info(string msg)
        {
            Write("INFO", msg);
        }

        public void Debug(string msg)
        {
            Write("DEBUG", msg);
        }

        public void Error(string msg)
        {
            Write("ERROR", msg);
        }

        private void Write(string level, string msg)
        {
            string line = "[" + level + "] " + msg;
            if (mConsole != null)
            {
                mConsole.Log(line);
            }
            if (mFilePath != null)
            {
                File.AppendAllText(mFilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + line + Environment.NewLine);
            }
        }
    }
}
