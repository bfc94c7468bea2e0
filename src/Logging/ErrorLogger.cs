/*
 * Appends error lines to a UTF-8 log file kept beside the entry assembly; Reset empties that file.
 */
namespace Logging {
    class ErrorLogger {
        /// <summary>
        /// Writes one line with the current time, the function label, the exception message and the
        /// detail text; the stack trace is not recorded.
        /// </summary>
        public static void Write(string functionName, System.Exception exception, string detail) {
            string format;
            format = "{0},function:{1},Exception:{2},Message{3}{4}";
            object[] args = new object[] { System.DateTime.Now.ToString(), functionName, exception.Message, detail, System.Environment.NewLine };
            WriteToFile(string.Format(format, args));
        }
        public static void Reset() {
            System.IO.File.WriteAllText(LogFilePath, "");
        }
        protected static void WriteToFile(string text) {
            // The file is opened in append mode on every call and closed straight after, so each
            // entry is on disk before the call returns.
            System.IO.StreamWriter writer = new System.IO.StreamWriter(LogFilePath, true, System.Text.Encoding.GetEncoding("utf-8"));
            writer.Write(text);
            writer.Close();
        }
        public static string LogFilePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\ConvertHTML.log";
    }
}
