/*
 * The master page for the management screens checks on each load that the session holds a
 * logged-in user and, if not, redirects to the index page flagged as a timeout. For a logged-in
 * user it reads the display language from the session into _lang, and SetResource then uses it to
 * set NestMenu's three tab labels from external resource strings. Any other failure during load is
 * logged but not rethrown, so the page still renders. Both methods write start and end debug
 * entries tagged with FileName and a PositionNo code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Pelvitia.BackupExec.ApplianceTool.Utilities;
namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    /// <summary>
    /// MasterPage 管理用
    /// </summary>
    public partial class ManageMaster : System.Web.UI.MasterPage
    {
        #region 定数
        /// <summary>
        /// ソースファイル
        /// </summary>
        /// <remarks>ログ用</remarks>
        private const String FileName = "Manage.Master.cs";

        #region ログ出力時の、処理を定義した番号
        /// <summary>処理を定義した番号</summary>
        /// <remarks>ログ解析用</remarks>
        private enum PositionNo
        {
            /// <summary>
            /// The codes group by method, tens for Page_Load and its branches and twenties for
            /// SetResource, so a log entry's code shows which branch ran.
            /// </summary>
            Page_Load = 10,
            Page_Load_Timeout = 11,
            Page_Load_NotTimeout = 12,
            Page_Load_Exception = 13,

            SetResource = 20,
        };
        #endregion

        /// <summary>タイムアウト時のページURL</summary>
        private const String UrlTimeout = "~/index.aspx?timeout=1";

        /// <summary>初期表示の種類(FBUアプライアンス)</summary>
        private const String StartingKindFBU = "0";

        #region タブ情報
        /// <summary>タブ「アプライアンス」</summary>
        private const Int32 MenuAppliance = 0;

        /// <summary>タブ「リモート起動」</summary>
        private const Int32 MenuRemoteLaunch = 1;

        /// <summary>タブ「再起動・シャットダウン」</summary>
        private const Int32 MenuRebootShutdown = 2;
        #endregion
        #endregion

        /// <summary>表示言語</summary>
        private LanguageType _lang = LanguageType.JA;

        /// <summary>
        /// ページ読み込み時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.Error, Logger.FormatDebugStart, FileName, (Int32)PositionNo.Page_Load);

            try
            {
                // A missing LoginUserID is taken as an expired or absent login; only null is
                // checked, so any stored value counts as logged in.
                if (this.Session["LoginUserID"] == null)
                {
                    // ログインしていない場合は、タイムアウトしたと判断してタイムアウト画面に遷移する
                    Logger.Debug(Logger.LogMode.Error, Logger.FormatDebugProcess, FileName, (Int32)PositionNo.Page_Load_Timeout);

                    // Redirect with endResponse true ends the request by throwing
                    // ThreadAbortException, which the first catch below passes on.
                    this.Response.Redirect(UrlTimeout, true);
                }
                else
                {
                    // Session["Language"] must hold the name of a LanguageType member such as
                    // "JA"; a missing value or an unknown name throws, the catch below logs it,
                    // and _lang stays JA with the menu text left as in the markup.
                    Logger.Debug(Logger.LogMode.Error, Logger.FormatDebugProcess, FileName, (Int32)PositionNo.Page_Load_NotTimeout);

                    // 言語
                    _lang = (LanguageType)Enum.Parse(typeof(LanguageType), Session["Language"].ToString());

                    // リソース値設定処理
                    SetResource();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Response.End's abort is passed on, so the page's handlers do not run after it.
                throw;
            }
            catch (Exception ex)
            {
                // The error is only logged, and the request carries on to the content page.
                Logger.Error(Logger.LogMode.Error, ex, Logger.FormatDebugException, FileName, (Int32)PositionNo.Page_Load_Exception);
            }
            finally
            {
                // This runs on every path, including the redirect's abort, before the rethrown
                // exception leaves.
                Logger.Debug(Logger.LogMode.Error, Logger.FormatDebugEnd, FileName, (Int32)PositionNo.Page_Load);
            }
        }

        /// <summary>
        /// リソース値を設定する
        /// </summary>
        protected void SetResource()
        {
            // The fixed indexes assume NestMenu lists the appliance, remote launch and
            // reboot/shutdown tabs in that order; with fewer than three items the indexer throws,
            // and Page_Load's catch logs it.
            Logger.Debug(Logger.LogMode.Error, Logger.FormatDebugStart, FileName, (Int32)PositionNo.SetResource);

            // メニュー表記
            NestMenu.Items[MenuAppliance].Text = ExternalResourceManager.GetString("ApplianceTabSecond", _lang);
            NestMenu.Items[MenuRemoteLaunch].Text = ExternalResourceManager.GetString("RemoteLaunchTabSecond", _lang);
            NestMenu.Items[MenuRebootShutdown].Text = ExternalResourceManager.GetString("RebootAndShutdownTabSecond", _lang);

            Logger.Debug(Logger.LogMode.Error, Logger.FormatDebugEnd, FileName, (Int32)PositionNo.SetResource);
        }
    }
}
