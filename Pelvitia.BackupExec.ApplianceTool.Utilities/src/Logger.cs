#region using

using System;
using System.IO;
using System.Text;

#endregion

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// ログ出力クラス
    /// The settings are static, so one setting serves the whole process. One lock serializes the
    /// writes of concurrent pages. Each line opens, appends to and closes the file, so the log can
    /// be read between writes. Before InitalizeLogSetting, or when a write fails, nothing is
    /// written and nothing is thrown, because the pages log inside their catch blocks.
    /// </summary>
    public static class Logger
    {
        #region 出力モード

        /// <summary>
        /// 出力先
        /// The files use many names; they are aliases of three real choices read from the names.
        /// </summary>
        public enum LogMode
        {
            /// <summary>
            /// ファイルのみ
            /// </summary>
            File = 0,
            Detail = File,
            DebugOnly = File,
            DebugLog = File,
            Local = File,
            USER = File,
            INFORMATION = File,
            Operation = File,
            MessageLogFile = File,
            CatalogLog = File,
            LogUi = File,
            LogDbAndEvent = File,
            LogFile = File,
            Error = File,
            RELEASE_MODE = File,
            PROGRESSMESSAGE = File,
            Null = File,

            /// <summary>
            /// ファイルとコンソール
            /// </summary>
            Both = 1,
            ConsoleAndFile = Both,
            DebugAndConsole = Both,
            Full = Both,

            /// <summary>
            /// コンソールのみ
            /// </summary>
            ConsoleOnly = 2,
        }

        #endregion

        #region 書式

        /// <summary>
        /// デバッグ開始({0}:ファイル名, {1}:位置番号)
        /// </summary>
        public const string FormatDebugStart = "[{0}:{1}] Start";

        /// <summary>
        /// デバッグ終了({0}:ファイル名, {1}:位置番号)
        /// </summary>
        public const string FormatDebugEnd = "[{0}:{1}] End";

        /// <summary>
        /// デバッグ処理({0}:ファイル名, {1}:位置番号)
        /// </summary>
        public const string FormatDebugProcess = "[{0}:{1}] Process";

        /// <summary>
        /// デバッグ引数({0}:値)
        /// </summary>
        public const string FormatDebugParameter = "Parameter: {0}";

        /// <summary>
        /// 例外({0}:ファイル名, {1}:位置番号)
        /// </summary>
        public const string FormatDebugException = "[{0}:{1}] Exception";

        /// <summary>
        /// 操作({0}:操作, {1}:画面)
        /// </summary>
        public const string FormatInformation = "{1} : {0}";

        #endregion

        #region 設定

        private static readonly object _lock = new object();
        private static readonly Encoding _encoding = Encoding.GetEncoding(932);
        private static bool _initialized;
        private static int _logSize;
        private static LogLevel _logLevel;
        private static int _logHistory;

        /// <summary>
        /// 簡易ログフォルダ
        /// </summary>
        public static string LogSimpleRootFolder { get; private set; }

        /// <summary>
        /// 簡易ログファイル名
        /// </summary>
        public static string LogSimpleFileName { get; private set; }

        /// <summary>
        /// 詳細ログフォルダ
        /// </summary>
        public static string LogDetailRootFolder { get; private set; }

        /// <summary>
        /// 詳細ログファイル名
        /// </summary>
        public static string LogDetailFileName { get; private set; }

        /// <summary>
        /// ログ設定の初期化
        /// </summary>
        /// <param name="simpleRootFolder">簡易ログフォルダ</param>
        /// <param name="simpleFileName">簡易ログファイル名</param>
        /// <param name="detailRootFolder">詳細ログフォルダ</param>
        /// <param name="detailFileName">詳細ログファイル名</param>
        /// <param name="logSize">ローテーションするサイズ(バイト)</param>
        /// <param name="logLevel">出力する最低レベル</param>
        /// <param name="logHistory">残す旧ファイル数</param>
        public static void InitalizeLogSetting(string simpleRootFolder, string simpleFileName,
            string detailRootFolder, string detailFileName, int logSize, LogLevel logLevel, int logHistory)
        {
            lock (_lock)
            {
                LogSimpleRootFolder = simpleRootFolder;
                LogSimpleFileName = simpleFileName;
                LogDetailRootFolder = detailRootFolder;
                LogDetailFileName = detailFileName;
                _logSize = logSize;
                _logLevel = logLevel;
                _logHistory = logHistory;
                _initialized = true;
            }
        }

        #endregion

        #region 出力

        /// <summary>
        /// デバッグログ(詳細ログへ)
        /// </summary>
        public static void Debug(LogMode mode, string format, params object[] args)
        {
            Write(mode, LogLevel.Debug, false, true, null, format, args);
        }

        /// <summary>
        /// 操作ログ(簡易ログへ)
        /// </summary>
        public static void Information(LogMode mode, string format, params object[] args)
        {
            Write(mode, LogLevel.Information, true, false, null, format, args);
        }

        /// <summary>
        /// エラーログ(簡易ログと詳細ログへ)
        /// </summary>
        public static void Error(LogMode mode, string format, params object[] args)
        {
            Write(mode, LogLevel.Error, true, true, null, format, args);
        }

        /// <summary>
        /// エラーログ(簡易ログと詳細ログへ、例外の内容を続けて出力)
        /// </summary>
        public static void Error(LogMode mode, Exception exception, string format, params object[] args)
        {
            Write(mode, LogLevel.Error, true, true, exception, format, args);
        }

        private static void Write(LogMode mode, LogLevel level, bool toSimple, bool toDetail,
            Exception exception, string format, object[] args)
        {
            try
            {
                lock (_lock)
                {
                    if (!_initialized || level < _logLevel)
                    {
                        return;
                    }

                    // Without arguments the text is taken as it is, so braces in a message pass.
                    string text = (args == null || args.Length == 0) ? format : string.Format(format, args);
                    string line = string.Format("{0:yyyy/MM/dd HH:mm:ss.fff} {1} {2}", DateTime.Now, level.LogMark(), text);
                    if (exception != null)
                    {
                        line += Environment.NewLine + exception;
                    }

                    if (mode != LogMode.File)
                    {
                        Console.WriteLine(line);
                    }
                    if (mode == LogMode.ConsoleOnly)
                    {
                        return;
                    }

                    if (toSimple)
                    {
                        Append(LogSimpleRootFolder, LogSimpleFileName, line);
                    }
                    if (toDetail)
                    {
                        Append(LogDetailRootFolder, LogDetailFileName, line);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 1行追記する。追記でサイズを超える場合は先にローテーションする
        /// </summary>
        private static void Append(string folder, string fileName, string line)
        {
            string path = Path.Combine(folder, fileName);
            byte[] bytes = _encoding.GetBytes(line + Environment.NewLine);

            Directory.CreateDirectory(folder);
            FileInfo info = new FileInfo(path);
            if (info.Exists && info.Length > 0 && info.Length + bytes.Length > _logSize)
            {
                // path.1 is the newest old file; the one past the history count is dropped.
                File.Delete(path + "." + _logHistory);
                for (int i = _logHistory - 1; i >= 0; i--)
                {
                    string source = (i == 0) ? path : path + "." + i;
                    if (File.Exists(source))
                    {
                        File.Move(source, path + "." + (i + 1));
                    }
                }
                File.Delete(path);
            }

            using (FileStream stream = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            {
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        #endregion
    }   // class Logger
}   // namespace Pelvitia.BackupExec.ApplianceTool.Utilities
