namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// ログレベル
    /// The numbers order the levels: a line below the level given to Logger is not written.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// デバッグ
        /// </summary>
        [LogMark("DEBUG")]
        Debug = 0,

        /// <summary>
        /// 情報
        /// </summary>
        [LogMark("INFO ")]
        Information = 1,

        /// <summary>
        /// エラー
        /// </summary>
        [LogMark("ERROR")]
        Error = 2,
    }
}
