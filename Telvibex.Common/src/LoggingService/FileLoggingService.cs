using System;
using System.IO;

namespace Telvibex.LoggingService
{
    /// <summary>
    /// Appends one line per entry to a log file: time, level, the caller's type and the message.
    /// </summary>
    public class FileLoggingService : ILoggingService
    {
        readonly object _lock = new object();

        public FileLoggingService(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; }

        public void Error(Type type, string message)
        {
            Write("ERROR", type, message);
        }

        public void ErrorFormat(Type type, string format, params object[] args)
        {
            Write("ERROR", type, Format(format, args));
        }

        public void InfoFormat(Type type, string format, params object[] args)
        {
            Write("INFO", type, Format(format, args));
        }

        public void WarnFormat(Type type, string format, params object[] args)
        {
            Write("WARN", type, Format(format, args));
        }

        // Without arguments the text is taken as it is, so braces in a message do not break it.
        static string Format(string format, object[] args)
        {
            return args == null || args.Length == 0 ? format : string.Format(format, args);
        }

        void Write(string level, Type type, string message)
        {
            lock (_lock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
                File.AppendAllText(FilePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} {type?.FullName}: {message}{Environment.NewLine}");
            }
        }
    }
}
