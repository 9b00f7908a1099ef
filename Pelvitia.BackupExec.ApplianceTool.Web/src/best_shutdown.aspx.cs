/*
 * Renders a page from which the user reboots or shuts down the appliance. On the first request it
 * reads the UI language from session, sets the button captions from external resources and loads a
 * language-specific notice file into a div. A click logs which button was pressed, sends a reboot
 * or shutdown request through a PipeClient, and shows a success message for result 0 or an error
 * message otherwise. The language is kept in _languageType, which Page_Load sets on every request
 * before the click handlers read it. Each method wraps its work in debug start/end log entries
 * tagged with a PositionNo value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Configuration;
using System.Web.UI.HtmlControls;

using Pelvitia.BackupExec.ApplianceTool.Utilities;

namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    /// <summary>
    /// シャットダウン／再起動画面
    /// </summary>
    public partial class FormShutdown : System.Web.UI.Page
    {
        #region フィールド
        /// <summary>画面で使用する言語設定値</summary>
        private LanguageType _languageType = LanguageType.Japanese;
        #endregion

        #region 定数

        /// <summary>ファイル名</summary>
        private static string Filename = "best_shutdown.aspx.cs";

        /// <summary>ログ出力位置</summary>
        private enum PositionNo
        {
            // Page_Load
            Page_Load = 1000,
            /// <summary>
            /// Each method's base value tags both its start and end debug entries; the following
            /// values mark branches inside that method.
            /// </summary>
            NoPostBack = 1001,
            Page_Load_Exception = 1002,

            // SetShutdownInfo
            SetShutdownInfo = 1010,

            // Reboot_Click
            Reboot_Click = 1020,
            Reboot_Click_Success = 1021,
            Reboot_Click_Failure = 1022,
            Reboot_Click_Exception = 1023,

            // Shutdown_Click
            Shutdown_Click = 1030,
            Shutdown_Click_Success = 1031,
            Shutdown_Click_Failure = 1032,
            Shutdown_Click_Exception = 1033,

            // SetResource
            SetResource = 1040,
        };
        #endregion

        #region 初期化/終了処理
        /// <summary>
        /// ページロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.LogUi, Logger.FormatDebugStart, Filename, PositionNo.Page_Load);
            // If the session has no "Language" entry, ToString on null throws, and an unknown name
            // makes Enum.Parse throw; either way _languageType stays Japanese and the first-load
            // setup is skipped.
            try
            {
                // セッション情報から、UIで使用する言語を取得
                _languageType = (LanguageType)Enum.Parse(typeof(LanguageType), Session["Language"].ToString());

                // The language is read on every request because the click handlers run after
                // Page_Load and need _languageType; only the captions and notice text are limited
                // to the first request.
                if (!IsPostBack)
                {
                    Logger.Debug(Logger.LogMode.LogUi, Logger.FormatDebugProcess, Filename, PositionNo.NoPostBack);
                    SetResource();
                    SetShutdownInfo();
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so the page still renders with whatever was set
                // before the failure.
                Logger.Error(Logger.LogMode.LogUi, ex, Logger.FormatDebugException, Filename, PositionNo.Page_Load_Exception);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.LogUi, Logger.FormatDebugEnd, Filename, PositionNo.Page_Load);
            }
        }

        /// <summary>
        /// ストリームから注意情報読み込み
        /// </summary>
        private void SetShutdownInfo()
        {
            Logger.Debug(Logger.LogMode.LogUi, Logger.FormatDebugStart, Filename, PositionNo.SetShutdownInfo);

            string sExtShutdown = string.Empty;
            // Any language other than Japanese falls back to the English notice setting.
            if (LanguageType.Japanese == _languageType)
            {
                // Path.Combine joins the setting to the application root; if the setting is an
                // absolute path, it is used as it stands.
                sExtShutdown = Path.Combine(HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["ExtShutdownJp"]);
            }
            else
            {
                sExtShutdown = Path.Combine(HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["ExtShutdownEn"]);
            }

            // The extracted text goes into InnerHtml, so it renders as markup rather than encoded
            // text; this method has no catch of its own, so a failure here reaches the catch in
            // Page_Load.
            divTextInfo.InnerHtml = StringFormatter.ExtractBodyData(sExtShutdown);

            Logger.Debug(Logger.LogMode.LogUi, Logger.FormatDebugEnd, Filename, PositionNo.SetShutdownInfo);
        }
        #endregion

        #region シャットダウン／再起動ボタン押下処理
        /// <summary>
        /// 再起動ボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Reboot_Click(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.LogUi, Logger.FormatDebugStart, Filename, PositionNo.Reboot_Click);
            try
            {
                string sButton = ExternalResourceManager.GetString("RebootButton", _languageType);
                string sPageName = ExternalResourceManager.GetString("RebootAndShutdownTabSecond", _languageType);
                // The button caption and page name go to the database and event log before the
                // request is sent, so the attempt is recorded even if the pipe call fails.
                Logger.Information(Logger.LogMode.LogDbAndEvent, Logger.FormatInformation, sButton, sPageName);

                // The using block disposes the pipe client even when SendRebootShutdown throws.
                using (PipeClient pcSend = new PipeClient())
                {
                    UInt32 iFinalResult = pcSend.SendRebootShutdown(PipeClient.ModeRebootShutdown.Reboot);
                    // Zero is the only success value; any other value is appended in parentheses,
                    // so a result of 5 shows the contact-admin text followed by "(5)".
                    if (iFinalResult == 0)
                    {
                        // 「再起動処理を開始しました。」メッセージ 文言：'RebootMsg'
                        Logger.Debug(Logger.LogMode.LogUi, Logger.FormatDebugProcess, Filename, PositionNo.Reboot_Click_Success);
                        Message.Text = ExternalResourceManager.GetString("RebootMsg", _languageType);
                    }
                    else
                    {
                        // 不正な戻り値です。システム管理者へ連絡して下さい。 文言：'ErrorContactAdminMsg'
                        Logger.Debug(Logger.LogMode.LogUi, Logger.FormatDebugProcess, Filename, PositionNo.Reboot_Click_Failure);
                        string sRetValue = string.Format("({0})", iFinalResult);
                        Message.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + sRetValue;
                        // The composed message is logged after it is built, so the logged text
                        // matches what the user sees.
                        Logger.Error(Logger.LogMode.LogDbAndEvent, Message.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                // 不正な戻り値です。システム管理者へ連絡して下さい。 文言：'ErrorContactAdminMsg'
                Logger.Error(Logger.LogMode.LogUi, ex, Logger.FormatDebugException, Filename, PositionNo.Reboot_Click_Exception);
                // No result code exists on this path, so the message carries no parenthesised
                // value.
                Message.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.LogUi, Logger.FormatDebugEnd, Filename, PositionNo.Reboot_Click);
            }
        }

        /// <summary>
        /// シャットダウンボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Shutdown_Click(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.LogUi, Logger.FormatDebugStart, Filename, PositionNo.Shutdown_Click);
            try
            {
                string sButton = ExternalResourceManager.GetString("ShutdownButton", _languageType);
                string sPageName = ExternalResourceManager.GetString("RebootAndShutdownTabSecond", _languageType);
                Logger.Information(Logger.LogMode.LogDbAndEvent, Logger.FormatInformation, sButton, sPageName);

                using (PipeClient pcSend = new PipeClient())
                {
                    // Same flow as Reboot_Click, with Shutdown mode and the shutdown message keys.
                    UInt32 iFinalResult = pcSend.SendRebootShutdown(PipeClient.ModeRebootShutdown.Shutdown);
                    if (iFinalResult == 0)
                    {
                        // シャットダウン処理を開始しました。 文言：'ShutdownMsg'
                        Logger.Debug(Logger.LogMode.LogUi, Logger.FormatDebugProcess, Filename, PositionNo.Shutdown_Click_Success);
                        Message.Text = ExternalResourceManager.GetString("ShutdownMsg", _languageType);
                    }
                    else
                    {
                        // 不正な戻り値です。システム管理者へ連絡して下さい。 文言：'ErrorContactAdminMsg'
                        Logger.Debug(Logger.LogMode.LogUi, Logger.FormatDebugProcess, Filename, PositionNo.Shutdown_Click_Failure);
                        string sRetValue = string.Format("({0})", iFinalResult);
                        Message.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + sRetValue;
                        // The error is logged with the returned code included, just as on the
                        // reboot path.
                        Logger.Error(Logger.LogMode.LogDbAndEvent, Message.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                // 不正な戻り値です。システム管理者へ連絡して下さい。 文言：'ErrorContactAdminMsg'
                Logger.Error(Logger.LogMode.LogUi, ex, Logger.FormatDebugException, Filename, PositionNo.Shutdown_Click_Exception);
                // As in Reboot_Click, the exception detail goes only to the UI log; the user sees
                // the bare contact-admin message.
                Message.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.LogUi, Logger.FormatDebugEnd, Filename, PositionNo.Shutdown_Click);
            }
        }
        #endregion

        #region 画面表示文字列取得
        /// <summary>
        /// 画面表示文字列を取得
        /// </summary>
        protected void SetResource()
        {
            Logger.Debug(Logger.LogMode.LogUi, Logger.FormatDebugStart, Filename, PositionNo.SetResource);

            // The same resource keys are used in the click handlers' information log, so the
            // logged button name matches the caption on screen; there is no catch here, so a
            // lookup failure reaches Page_Load and stops SetShutdownInfo from running.
            RebootButton.Text   = ExternalResourceManager.GetString("RebootButton",  _languageType);
            ShutdownButton.Text = ExternalResourceManager.GetString("ShutdownButton",_languageType);
                        
            Logger.Debug(Logger.LogMode.LogUi, Logger.FormatDebugEnd, Filename, PositionNo.SetResource);
        }
        #endregion

    }
}
