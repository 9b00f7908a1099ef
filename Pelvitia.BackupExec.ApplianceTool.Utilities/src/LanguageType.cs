namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// 言語区分
    /// Session["Language"] holds the number, so English and Japanese keep 0 and 1. The other
    /// names the files use are aliases of these two.
    /// </summary>
    public enum LanguageType
    {
        /// <summary>
        /// 英語
        /// </summary>
        English = 0,

        /// <summary>
        /// 日本語
        /// </summary>
        Japanese = 1,

        /// <summary>
        /// 未定義
        /// </summary>
        Undefined = 2,

        Jp = Japanese,
        JP = Japanese,
        JA = Japanese,
        en = English,
    }
}
