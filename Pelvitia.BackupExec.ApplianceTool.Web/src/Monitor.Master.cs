/*
 * Sets the localized text of a master page's nested menu on each request, and sends the browser to
 * the timeout page when the session has no logged-in user. Page_Load checks the session first. It
 * then parses the session language into _lang and only after that calls SetResource, which reads
 * _lang. Any error other than the redirect's thread abort is logged and swallowed, leaving the
 * menu with the text from its markup.
 */
using System;
using System.Web.UI;
using Pelvitia.BackupExec.ApplianceTool.Utilities;

namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    /// <summary>Monitor.Masterクラス</summary>
    public partial class MonitorMaster : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Passed to every Logger call so that log lines from this master page can be told apart
        /// from other pages.
        /// </summary>
        private const string FileName = "Monitor.Master.cs";

        /// <summary>
        /// Starts as Japanese; Page_Load replaces it with the session's language before SetResource
        /// reads it.
        /// </summary>
        private LanguageType _lang = LanguageType.Japanese;

        //TOP URL
        private const string UrlTimeout = "~/index.aspx?timeout=1";

        //メニューインデックス
        private const int MenuAlerts = 0;
        private const int MenuServerStatus = 1;
        private const int MenuLog = 2;

        /// <summary>　ポジションNo</summary>
        private enum PositionNo
        {
            /// <summary>Page_Load</summary>
            Page_Load = 10,
            /// <summary>Page_Load/タイムアウト</summary>
            Page_Load_Timeout = 11,
            /// <summary>Page_Load/タイムアウトなし</summary>
            Page_Load_NotTimeout = 12,
            /// <summary>Page_Load/Exception</summary>
            Page_Load_Exception = 13,
            /// <summary>SetResource</summary>
            SetResource = 20,
        }

        /// <summary>画面初期表示</summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, FileName, (int)PositionNo.Page_Load);
            try
            {
                // A missing LoginUserID key is what marks an expired or absent login; any non-null
                // value counts as logged in.
                if (Session["LoginUserID"] == null)
                {
                    //Sessionが切れた場合エラーページ表示
                    Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, FileName, (int)PositionNo.Page_Load_Timeout);
                    // Passing true ends the response, which surfaces as the ThreadAbortException
                    // rethrown below.
                    Response.Redirect(UrlTimeout, true);
                }
                else
                {
                    Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, FileName, (int)PositionNo.Page_Load_NotTimeout);
                    // The session value must be the name or number of a LanguageType member. A
                    // missing Language key or an unknown name throws here, the general catch logs
                    // it, and SetResource is skipped.
                    _lang = (LanguageType)Enum.Parse(typeof(LanguageType), Session["Language"].ToString());
                    //リソース設定
                    this.SetResource();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Response.End's abort is passed on, so the page's handlers do not run after it.
                throw;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Both, ex, Logger.FormatDebugException, FileName, (int)PositionNo.Page_Load_Exception);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, FileName, (int)PositionNo.Page_Load);
            }
        }

        /// <summary> リソース設定</summary>
        protected void SetResource()
        {
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, FileName, (int)PositionNo.SetResource);
            // Indexes 0 to 2 must match the order of the NestMenu items in the markup; with fewer
            // items the indexer throws, and Page_Load's catch logs it.
            this.NestMenu.Items[MenuAlerts].Text = ExternalResourceManager.GetString("AlertsTabSecond", _lang);
            this.NestMenu.Items[MenuServerStatus].Text = ExternalResourceManager.GetString("ServerStatusTabSecond", _lang);
            this.NestMenu.Items[MenuLog].Text = ExternalResourceManager.GetString("LogTabSecond", _lang);
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, FileName, (int)PositionNo.SetResource);
        }
    }
}
