namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    /// <summary>
    /// エラー項目ID
    /// best_pass.aspx.cs shows the names in its error message, so only the names matter.
    /// </summary>
    public enum MessageID
    {
        /// <summary>
        /// 管理ユーザー名のWeb.config書き込みエラー
        /// </summary>
        AdminUserNameConfigWriteError,

        /// <summary>
        /// パスワード変更フラグのWeb.config書き込みエラー
        /// </summary>
        PasswordFlagConfigWriteError,
    }
}
