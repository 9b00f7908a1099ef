using System;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// アプライアンスツールのエラー
    /// </summary>
    [Serializable()]
    public class ApplianceToolException : Exception
    {
        /// <summary>
        /// コンストラクタ(メッセージを指定)
        /// </summary>
        /// <param name="message">メッセージ</param>
        public ApplianceToolException(string message) : base(message)
        {
        }

        /// <summary>
        /// コンストラクタ(InnerExceptionを指定)
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="innerException">内部例外</param>
        public ApplianceToolException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
