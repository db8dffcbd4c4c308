// Stand-in for NB.Common of the unpublished NB framework: only what DormeLix.Presenter calls.
using System;
using System.IO;

using Newtonsoft.Json;

namespace NB.Common
{
    public class Logger
    {
        public static Logger Default { get; } = new Logger();

        public void Info(string message)
        {
            Console.Error.WriteLine($"INFO  {message}");
        }

        public void Error(string message, Exception ex)
        {
            Console.Error.WriteLine($"ERROR {message}: {ex}");
        }

        public void ErrorFormat(string format, params object[] args)
        {
            Console.Error.WriteLine("ERROR " + string.Format(format, args));
        }
    }

    public static class PathHelper
    {
        public static string AllUsersDataPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "NB");

        public static string TempDownloadPath
        {
            get
            {
                var path = Path.Combine(Path.GetTempPath(), "NB", "Download");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public static class StringHelper
    {
        public static bool IsNullOrWhiteSpace(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }

    public static class ObjectExtension
    {
        public static string SerializeObject(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
