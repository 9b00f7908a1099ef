/*
 * Runs the final setup page: the first request shows localized labels and the text of a message
 * file, the Finish button runs the completion batch, and the Reboot button asks the appliance
 * server to restart. Finish first rewrites the par file with user name, password and domain or
 * machine name, then requires a changed password and at least two ports with an IP address. It
 * sends the batch request through a PipeClient and records the outcome in web.config flags. It
 * then shows the configured message files and, only on success, the Reboot button. Reboot deletes
 * the par file and then sends the reboot request. The language comes from Session on every
 * request, so both click handlers rely on Page_Load having set it first.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Diagnostics;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pelvitia.BackupExec.ApplianceTool.Utilities;

using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Configuration;
using System.Web.Configuration;
using System.Data;
using System.Security.Cryptography;
using System.Web.UI.HtmlControls;


namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    /// <summary>
    /// 完了画面用 Codebehind ファイルです。
    /// </summary>
    public class FormFinish : System.Web.UI.Page
    {
        /// <summary>
        /// Stays Undefined until Page_Load parses Session["Language"]. If that parse fails, error
        /// messages are fetched with Undefined. Because Page_Load runs before postback event
        /// handlers, the click handlers see the parsed value.
        /// </summary>
        private LanguageType _languageType = LanguageType.Undefined;

        /// <summary>
        /// Logged with every debug entry so a log line can be traced back to this page, together
        /// with a PositionNo value.
        /// </summary>
        private const string _fileName = "best_finish.aspx.cs";

        protected System.Web.UI.WebControls.Label CommentLabel;
        protected System.Web.UI.WebControls.Button FinishButton;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.Button RebootButton;
        /// <summary>
        /// Status and error text for every handler. It is written through InnerHtml, so resource
        /// strings and file lines are inserted as markup, with "&lt;/br&gt;" as the line separator.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl MessageArea;
        /// <summary>
        /// Receives the lines of the message file read in Page_Load. The finish flow writes its own
        /// file text into MessageArea instead.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl MessageArea0;

        //---------------------------------
        // Constant definition
        //---------------------------------

        // POSを特定するための番号
        private enum PositionNo
        {
            // Page_Load

            Page_Load = 10,
            Page_Load_End = 11,
            Page_Load_Exception = 12,
            Page_Load_NoPostback = 13,

            // FinishButton_Click

            FinishButton_Click = 20,
            FinishButton_Click_End = 21,
            FinishButton_Click_Exception = 22,
            /// <summary>
            /// The Junction values mark individual branches in FinishButton_Click, so the debug log
            /// shows which path ran. Junction9 is also logged by Page_Load when its message file is
            /// missing.
            /// </summary>
            FinishButton_Click_Junction1 = 30,
            FinishButton_Click_Junction2 = 31,
            FinishButton_Click_Junction3 = 32,
            FinishButton_Click_Junction4 = 33,
            FinishButton_Click_Junction5 = 34,
            FinishButton_Click_Junction6 = 35,
            FinishButton_Click_Junction7 = 36,
            FinishButton_Click_Junction8 = 37,
            FinishButton_Click_Junction9 = 38,
            FinishButton_Click_Junction10 = 39,
            FinishButton_Click_Junction11 = 40,
            FinishButton_Click_Junction12 = 41,
            FinishButton_Click_Junction13 = 42,

            // RebootButton_Click

            RebootButton_Click = 50,
            RebootButton_Click_RebootOk = 51,
            RebootButton_Click_End = 52,
            RebootButton_Click_Exception = 53,

            // SetResource
            SetResource = 60,
            SetResource_End = 61,

            // UpdateConfigValue
            UpdateConfigValue = 70,
            UpdateConfigValue_End = 71,
            UpdateConfigValue_Exception = 72,

            // GetConfirmMessage
            GetConfirmMessage = 80,
            GetConfirmMessage_End = 81,

            // CheckNetworkSetting
            CheckNetworkSetting = 90,
            CheckNetworkSetting_End = 91,
            CheckNetworkSetting_Exception = 92,

            // UpdateProc1par
            UpdateProc1par = 100,
            UpdateProc1par_End = 101,
            UpdateProc1par_Exception = 102,

            // DeleteProc1par
            DeleteProc1par = 110,
            DeleteProc1par_End = 111,
            DeleteProc1par_Exception = 112,

        }

        /// <summary>
        /// Filled by UpdateProc1parInfo and written out as the three lines of the par file. They
        /// are reset to empty on every call, so no values carry over between calls.
        /// </summary>
        string proc1UserName;        // Administrator
        string proc1Password;       // password
        string proc1DomainOrMachineName;   // No-Domain or computerName or DomainName

        /// <summary>
        /// Page_Load イベント ハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugStart, _fileName, (int)PositionNo.Page_Load);
            try{

            // Session["Language"] must hold integer text. If it is missing or not numeric, the
            // exception jumps to the catch and the error text is fetched with Undefined.
            _languageType = (LanguageType)int.Parse(Session["Language"].ToString());

            // Setup runs only on the first request. Button clicks arrive as postbacks and skip it.
            if (!(IsPostBack))
            {
                Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugProcess, _fileName, (int)PositionNo.Page_Load_NoPostback);
                //リソースを設定
                SetResource();

                // Sets the starting state. Reboot stays hidden until a successful finish makes it
                // visible.
                MessageArea.InnerHtml = string.Empty;
                RebootButton.Visible = false;
                FinishButton.Visible = true;
                FinishButton.Enabled = true;

                //---------------------
                //  メッセージ表示
                //---------------------

                //Web.configのMsgbestIPsetterファイルの指定がない場合は、足りない要素を通知して
                //処理を中止します。
                //※想定外の問題の確認を容易にする為
                /******************************************************/
                /*  ファイル一覧表示                                  */
                /******************************************************/
                // 障害時使用ファイルを表示します。
                //     (1)言語別POST結果参照ファイル
                //     仮想ディレクトリトップのbest_msgbestIPsetter.txtファイルをすべて表示します。

                string filePath = HttpRuntime.AppDomainAppPath + ConfigurationManager.AppSettings["MsgbestIPsetter"].ToString();

                // The path is the application root plus the MsgbestIPsetter setting. A missing
                // setting throws inside ToString and lands in the catch. A missing file shows the
                // contact-admin message and stops here.
                if (File.Exists(filePath) == false)
                {
                    Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugProcess, _fileName, (int)PositionNo.FinishButton_Click_Junction9);
                    MessageArea.InnerHtml += ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + "</br>";
                    return;
                }

                // Read as Shift_JIS. Each line gets "</br>" appended so the file's line breaks
                // show in the page.
                using (StreamReader sr = new StreamReader(filePath, Encoding.GetEncoding("shift_Jis")))
                {
                    MessageArea.InnerHtml = string.Empty;
                    // Peek returns -1 at end of stream, so the loop reads every line. An empty
                    // file adds nothing.
                    while (sr.Peek() >= 0)
                    {
                        string line = sr.ReadLine();
                        MessageArea0.InnerHtml += line + "</br>";
                    }
                }  // end of using (StreamReader sr = new StreamReader(filePath, Encoding.GetEncoding("shift_Jis")))

            }  // end of if (!(IsPostBack))

            }
            catch (Exception ex)
            {
                // Any failure in loading, including missing config keys or an unreadable file,
                // replaces MessageArea with the contact-admin message.
                Logger.Error(Logger.LogMode.DebugLog, ex, Logger.FormatDebugException, _fileName, (int)PositionNo.Page_Load_Exception);
                MessageArea.InnerHtml = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + "</br>";
            }
            finally
            {
                Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugEnd, _fileName, (int)PositionNo.Page_Load_End);
            }
        }

        /// <summary>
        /// FinishButton_Click イベント ハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void FinishButton_Click(object sender, System.EventArgs e)
        {


            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugStart, _fileName, (int)PositionNo.FinishButton_Click);
            try
            {

                // Rewriting the par file comes first. If it fails, the handler stops before any
                // check, batch request or config flag change.
                if (!UpdateProc1parInfo())
                {
                    MessageArea.InnerHtml = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + "</br>";
                    return;
                }

            // ログ出力
            Logger.Information(Logger.LogMode.CatalogLog
                , Logger.FormatInformation
                , ExternalResourceManager.GetString("FinishButton", _languageType)
                , ExternalResourceManager.GetString("FinishTabFirst", _languageType));
            
            #region MVIS-FW ◆◆【x3.0以降】Appliance Menu Webアプリケーション 機能設計書 初期設定（MVIS-FW）機能◆◆

            // Both checks always run, even if the first one fails, so both Junction1 and Junction2
            // can appear in one log.
            bool initSettingOk = true;
            // Enum.Parse throws on a missing or unknown PasswordChangeFlag value. That exception
            // goes to the outer catch, not to the RequiredItemsNotConfiguredMsg path.
            Constants.PasswordChangeFlag passwordFlg =
                (Constants.PasswordChangeFlag)Enum.Parse(
                typeof(Constants.PasswordChangeFlag)
                , ConfigurationManager.AppSettings["PasswordChangeFlag"].ToString());
            //パスワード変更チェック
            if (passwordFlg == Constants.PasswordChangeFlag.Unchanged)
            {
                //パスワードの変更有無を判断し、パスワードの変更をいない場合。
                Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugProcess, _fileName, (int)PositionNo.FinishButton_Click_Junction1);
                initSettingOk = false;
            }
            //API仕様書_ApplianceServer_v(1.0.1.1_β) 8.NICポートIP設定取得 を使用してチェック
            if (CheckNetworkSetting() == false)
            {
                Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugProcess, _fileName, (int)PositionNo.FinishButton_Click_Junction2);
                initSettingOk = false;
            }

            // Either failed check shows one combined message and stops before the batch request is
            // sent.
            if (initSettingOk == false)
            {
                Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugProcess, _fileName, (int)PositionNo.FinishButton_Click_Junction3);
                MessageArea.InnerHtml = ExternalResourceManager.GetString("RequiredItemsNotConfiguredMsg", _languageType) + "</br>";
                return;
            }
            #endregion

            #region  SWFアンインストール（MVIS-FW）
            // The current phase and process flags are read from web.config. They are passed to the
            // server as the integer text of each enum value.
            Constants.Phase2Flag phase2Flg =
           (Constants.Phase2Flag)Enum.Parse(
           typeof(Constants.Phase2Flag)
           , ConfigurationManager.AppSettings["Phase2Flag"].ToString());

            Constants.BatProc2Flag batproc2flag =
           (Constants.BatProc2Flag)Enum.Parse(
           typeof(Constants.BatProc2Flag)
           , ConfigurationManager.AppSettings["Proc2Flag"].ToString());



            //API仕様書_ApplianceServer_v(1.0.1.1_β) 表8.2.3.11.1 に記載されているRet値
                // バッチプロセス実行通信
                uint batchResult;

                // One PipeClient is created per request and disposed right after the single
                // SendBatchExecute call.
                using (PipeClient client = new PipeClient())
                {
                    batchResult = client.SendBatchExecute(
                            ((int)phase2Flg).ToString(),
                            ((int)batproc2flag).ToString());
                }
 
                // Ok, CaAgentError and StorageError set Phase2Flag to Complete. Any other result
                // leaves it unchanged.
                switch (batchResult)
                {
                    case (uint)ResultCode.ApplicianceServerOk:
                    case (uint)ResultCode.ApplicianceServerCaAgentError:
                    case (uint)ResultCode.ApplicianceServerStorageError:

                        Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugProcess, _fileName, (int)PositionNo.FinishButton_Click_Junction4);
                        //完了自動処理をスキップする。
                        if (UpdateConfigValue("Phase2Flag", ((int)Constants.Phase2Flag.Complete).ToString()) == false)
                        {
                            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugProcess, _fileName, (int)PositionNo.FinishButton_Click_Junction5);
                            // The number in parentheses tells apart which config write failed.
                            // Note that both Proc2Flag writes below show the same number.
                            MessageArea.InnerHtml = ExternalResourceManager.GetString("InternalErrorMsg", _languageType) + string.Format("({0})", 2000000014u) + "</br>"; ;
                            return;
                        }
                        break;
                    default:
                        break;
                }

                // Ok and CaAgentError record Proc2Flag as Complete, while StorageError records it
                // as Error. Other results leave Proc2Flag unchanged.
                switch (batchResult)
                {
                        case (uint)ResultCode.ApplicianceServerOk:
                        case (uint)ResultCode.ApplicianceServerCaAgentError:

                        Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugProcess, _fileName, (int)PositionNo.FinishButton_Click_Junction6); 

                        if (UpdateConfigValue("Proc2Flag", ((int)Constants.BatProc2Flag.Complete).ToString()) == false)
                        {
                            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugProcess, _fileName, (int)PositionNo.FinishButton_Click_Junction7);
                            //内部エラーの場合は、内部エラー（エラーメッセージ＋エラーコード）を表示し、処理修了する。
                            MessageArea.InnerHtml = ExternalResourceManager.GetString("InternalErrorMsg", _languageType) + string.Format("({0})", 2000000015u) + "</br>"; ;
                            return;
                        }
                        break;

                        case (uint)ResultCode.ApplicianceServerStorageError:

                        Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugProcess, _fileName, (int)PositionNo.FinishButton_Click_Junction12);

                        if (UpdateConfigValue("Proc2Flag", ((int)Constants.BatProc2Flag.Error).ToString()) == false)
                        {
                            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugProcess, _fileName, (int)PositionNo.FinishButton_Click_Junction13);
                            //内部エラーの場合は、内部エラー（エラーメッセージ＋エラーコード）を表示し、処理修了する。
                            MessageArea.InnerHtml = ExternalResourceManager.GetString("InternalErrorMsg", _languageType) + string.Format("({0})", 2000000015u) + "</br>"; ;
                            return;
                        }
                        break;
                    default:
                        break;
                }

                // For the four known results, MessageArea is cleared and filled from the message
                // files. Any other result skips this block, and the check below then shows the raw
                // code.
                switch (batchResult)
                {
                    case (uint)ResultCode.ApplicianceServerOk:
                    case (uint)ResultCode.ApplicianceServerStorageError:
                    case (uint)ResultCode.ApplicianceServerCaAgentError:
                    case (uint)ResultCode.ApplicianceServerOtherError:

                        Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugProcess, _fileName, (int)PositionNo.FinishButton_Click_Junction8);

                        MessageArea.InnerHtml = string.Empty;

                        //インストール処理完了した場合
                        //   2009年F発表版 画面設計書 1.2.1.1.(2) に記載されているメッセージを表示する。
                        //   完了画面 の画面設計書図に記載されているメッセージを表示する。

                        string[] messageFilePaths = 
                {
                    HttpRuntime.AppDomainAppPath + ConfigurationManager.AppSettings["BatProcErr1"].ToString(),
                    HttpRuntime.AppDomainAppPath + ConfigurationManager.AppSettings["BatProcErr2"].ToString(),
                    HttpRuntime.AppDomainAppPath + ConfigurationManager.AppSettings["BatProcErr3"].ToString()
                };

                        // The three files are read in order. A missing file adds the contact-admin
                        // line and moves on to the next one.
                        for (int cnt = 0; cnt < messageFilePaths.Length; cnt++)
                        {
                            string messageFilePath = messageFilePaths[cnt];

                            if (File.Exists(messageFilePath) == false)
                            {
                                Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugProcess, _fileName, (int)PositionNo.FinishButton_Click_Junction9);
                                MessageArea.InnerHtml += ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + "</br>";
                                continue;
                            }

                            using (StreamReader sr = new StreamReader(messageFilePath, Encoding.GetEncoding("shift_Jis")))
                            {
                                while (sr.Peek() >= 0)
                                {
                                    string line = sr.ReadLine();
                                    MessageArea.InnerHtml += line + "</br>";
                                }
                            }

                            // Stops after file index cnt when the result equals cnt + 1. For
                            // example, result 2 shows the first two files, and a value outside 1
                            // to 3 shows all three. A missing file skips this test through
                            // continue, so reading goes on.
                            if (batchResult == cnt + 1)
                            {
                                break;
                            }
                        }
                        break;
                }

            // Every result other than Ok ends the click here and is written to the catalog log.
            // For the three known error results, the file text already shown is kept.
            if (batchResult != (uint)ResultCode.ApplicianceServerOk)
            {
                Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugProcess, _fileName, (int)PositionNo.FinishButton_Click_Junction10);
                if (batchResult != (uint)ResultCode.ApplicianceServerOtherError
                    && batchResult != (uint)ResultCode.ApplicianceServerStorageError
                    && batchResult != (uint)ResultCode.ApplicianceServerCaAgentError)
                {
                    // Unknown results replace any text with the contact-admin message plus the raw
                    // result number. No "</br>" is added.
                    MessageArea.InnerHtml = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + string.Format("({0})", batchResult.ToString());
                }
                Logger.Error(Logger.LogMode.CatalogLog
                    , Logger.FormatDebugException
                    , ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + string.Format("({0})", batchResult.ToString())
                    , (int)PositionNo.FinishButton_Click_Junction10);
                return;
            }
 
            // Only Ok reaches this switch, so its single case always runs.
            switch (batchResult)
            {
                case (uint)ResultCode.ApplicianceServerOk:
                    // 完了自動処理開始フラグにFalseを設定する。

                    //StartingKind　:　完了処理起動種別フラグ
                    //("0"：順次完了自動処理中の電源投入、"1"：通常処理ボタンによる処理)
                    if (UpdateConfigValue("StartingKind", ((int)Constants.StartingKind.Wui).ToString()) == false)
                    {
                        // This failure stops before the par file is deleted and before Reboot is
                        // shown.
                        Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugProcess, _fileName, (int)PositionNo.FinishButton_Click_Junction11); 
                        MessageArea.InnerHtml = ExternalResourceManager.GetString("InternalErrorMsg", _languageType) + string.Format("({0})", 2000000018u) + "</br>"; ;
                        return;
                    }

                    // The par file is removed once the batch succeeds. A later Finish click writes
                    // it again through UpdateProc1parInfo.
                    DeleteProc1parInfo();
   
                    // Reboot becomes visible only on this path. Finish stays visible and enabled.
                    RebootButton.Visible = true;

                    // Appended after the message file text that was written by the third switch.
                    MessageArea.InnerHtml += ExternalResourceManager.GetString("InstallCompletedMsg", _languageType) + "</br>";
                    break;
            }

            #endregion
            }
            catch (Exception ex)
            {
                // Any exception thrown while the click runs, including config parsing and pipe
                // errors, replaces the message area. No "</br>" is added.
                Logger.Error(Logger.LogMode.DebugLog, ex, Logger.FormatDebugException, _fileName, (int)PositionNo.FinishButton_Click_Exception);
                MessageArea.InnerHtml = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugEnd, _fileName, (int)PositionNo.FinishButton_Click_End);
            }

        }

        /// <summary>
        /// RebootButton_Click イベント ハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RebootButton_Click(object sender, System.EventArgs e)
        {

            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugStart, _fileName, (int)PositionNo.RebootButton_Click);
            try
            {

            // The par file is deleted before the reboot request, so it is gone even if the request
            // fails or throws.
            DeleteProc1parInfo();

            // ログ出力
            Logger.Information(Logger.LogMode.CatalogLog
                , Logger.FormatInformation
                , ExternalResourceManager.GetString("RebootButton", _languageType)
                , ExternalResourceManager.GetString("FinishTabFirst", _languageType));

            using (PipeClient client = new PipeClient())
            {
                // Only an Ok status shows the re-login message. Any other status leaves
                // MessageArea as it was, with no text about the failure.
                uint send_status = client.SendRebootShutdown(PipeClient.ModeRebootShutdown.Reboot);

                if (send_status == (uint)ResultCode.ApplicianceServerOk)
                {
                     Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugProcess, _fileName, (int)PositionNo.RebootButton_Click_RebootOk);
                     // The message is set only after the server accepted the request.
                     MessageArea.InnerHtml = ExternalResourceManager.GetString("RebootAndLoginAgainMsg", _languageType) + "</br>";
                } 
            }
            
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.DebugLog, ex, Logger.FormatDebugException, _fileName, (int)PositionNo.RebootButton_Click_Exception);
                MessageArea.InnerHtml = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + "</br>";
            }
            finally
            {
                Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugEnd, _fileName, (int)PositionNo.RebootButton_Click_End);
            }

        }

        /// <summary>
        /// 各外部リソースデータを設定します。
        /// </summary>
        protected void SetResource()
        {
            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugStart, _fileName, (int)PositionNo.SetResource);
            // Called only on the first request. The label and button texts are fetched once for
            // the session language.
            CommentLabel.Text = ExternalResourceManager.GetString("NoteFinishLabel", _languageType);
            FinishButton.Text = ExternalResourceManager.GetString("FinishButton", _languageType);
            RebootButton.Text = ExternalResourceManager.GetString("RebootButton", _languageType);
            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugEnd, _fileName, (int)PositionNo.SetResource_End);
        }

        /// <summary>
        /// Web.configを指定の値で更新する。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool UpdateConfigValue(string key, string value)
        {
            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugStart, _fileName, (int)PositionNo.UpdateConfigValue);
            // Key and value are both written to the debug log.
            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugParameter, key);
            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugParameter, value);

            try
            {

                // Opens the web.config at the application root and changes an existing appSettings
                // entry. If the key is absent, Settings[key] is null, the assignment throws, and
                // the method returns false.
                System.Configuration.Configuration conf = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("/");
                conf.AppSettings.Settings[key].Value = value;
                // Save writes the change to disk at once, so it still holds if the handler returns
                // early afterwards.
                conf.Save();
                return true;

            }
            catch (Exception e)
            {
                // Sets the contact-admin message itself. Every caller in this page then overwrites
                // it with InternalErrorMsg and a code.
                MessageArea.InnerHtml = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + "</br>";
                Logger.Error(Logger.LogMode.DebugLog, e, Logger.FormatDebugException, _fileName, (int)PositionNo.UpdateConfigValue_Exception);
                return false;
            }
            finally
            {
                Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugEnd, _fileName, (int)PositionNo.UpdateConfigValue_End);
            }
        }

        /// <summary>
        /// コントロールIDから対応するメッセージを取得する。
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected string GetConfirmMessage(string id)
        {
            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugStart, _fileName, (int)PositionNo.GetConfirmMessage);

            string msg = string.Empty;

            // Compares id with each button's control ID. An id that matches neither button,
            // including null, gets DuringSetupMsg.
            if (FinishButton.ID.Equals(id))
            {
                msg = ExternalResourceManager.GetString("Phase2InstallConfirmationMsg", _languageType);
            }
            else if (RebootButton.ID.Equals(id))
            {
                msg = ExternalResourceManager.GetString("RebootServerCnfirmationMsg", _languageType);
            }
            else
            {
                msg = ExternalResourceManager.GetString("DuringSetupMsg", _languageType);
            }

            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugEnd, _fileName, (int)PositionNo.GetConfirmMessage_End);
            return msg;
        }

        /// <summary>
        /// ネットワーク設定の設定状態を確認し、結果を返す。
        /// IPアドレスが設定されたポートが2つ以上の場合 true 、それ以外の場合 false
        /// </summary>
        /// <returns></returns>
        private bool CheckNetworkSetting()
        {
            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugStart, _fileName, (int)PositionNo.CheckNetworkSetting);

            // Counts ports whose IP string differs from "". The result becomes true only when the
            // count reaches two.
            int ipinputcnt = 0;
            bool rtn = false;

            try
            {
                List<NetworkSetting> networkSettings = new List<NetworkSetting>();
                // Fills the list through the ref parameter. An exception here leaves rtn false.
                SettingManager.GetNetworkSetting(ref networkSettings);

                foreach (NetworkSetting setting in networkSettings)
                {
                    // Only "" counts as unset. For example, three ports with IPs "a", "" and "b"
                    // give a count of 2, so the result is true.
                    if (setting.IP != "")
                    {
                       ipinputcnt += 1;
                    }
                }

                if (2 <= ipinputcnt)
                {
                    rtn = true;
                }
            }
            catch
            {
                // Any exception is swallowed, and the method reports the network as not
                // configured.
                Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugStart, _fileName, (int)PositionNo.CheckNetworkSetting_Exception);
            }

            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugStart, _fileName, (int)PositionNo.CheckNetworkSetting_End);
            return rtn;
        }

        /// <summary>
        /// Rebuilds the three-line par file: user name, password, and domain or machine name. It
        /// keeps the first two lines of an existing file and falls back to the AdminUserName and
        /// Password settings when they are absent or empty. It returns false on any exception,
        /// which makes FinishButton_Click stop.
        /// </summary>
        protected bool UpdateProc1parInfo()

        {

            int intLine = 0;
            bool rtn = false;

            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugStart, _fileName, (int)PositionNo.UpdateProc1par);

            try
            {

                string path = @"C:\inetpub\wwwroot\ApplianceWeb\Bat\best_proc1.par";
                proc1UserName = string.Empty;
                proc1Password = string.Empty;
                proc1DomainOrMachineName = string.Empty;

                // Without a file, the password comes from config and the user name stays empty
                // until the domain check below fills it.
                if (!File.Exists(path))
                {
                    proc1Password = ConfigurationManager.AppSettings["Password"].ToString();

                }

                else
                {
                    using (StreamReader sr = new StreamReader(path, Encoding.GetEncoding("Shift_JIS")))
                    {
                        intLine = 0;    // 行番号

                        // Reads at most two lines. A one-line file ends the loop with an empty
                        // password, and lines after the second are never read.
                        while (sr.Peek() >= 0)
                        {
                            intLine += 1;

                            if (intLine == 1)       // IF 1行目
                            {
                                proc1UserName = sr.ReadLine();

                            }
                            if (intLine == 2)       // IF 2行目
                            {
                                proc1Password = sr.ReadLine();  // パスワード
                                break;

                            }
                        }

                        // Both a missing second line and an empty one fall back to the configured
                        // password.
                        if (proc1Password.Length == 0)
                        {
                            proc1Password = ConfigurationManager.AppSettings["Password"].ToString();
                        }
                    }
                }

                DomainSetting domainsetting = SettingManager.GetDomainSetting();

                // Both branches fill an empty user name the same way. Only the third line differs:
                // the domain name when joined, otherwise this machine's name.
                if (domainsetting.JoinDomain)
                {
                    if (proc1UserName.Length == 0)
                    {
                        proc1UserName = ConfigurationManager.AppSettings["AdminUserName"].ToString();
                    }
                

                    proc1DomainOrMachineName = domainsetting.Domain;

                }

                else
                {
                    if (proc1UserName.Length == 0)
                    {
                        proc1UserName = ConfigurationManager.AppSettings["AdminUserName"].ToString();
                    }
                    proc1DomainOrMachineName = System.Environment.MachineName;

                }

                Encoding enc = Encoding.GetEncoding("shift_jis");
                // Overwrites the whole file in Shift_JIS with exactly three lines, replacing
                // anything else that was in it.
                System.IO.File.WriteAllLines(path, new string[] { proc1UserName, proc1Password, proc1DomainOrMachineName }, enc);

                rtn = true;
            }

            catch
            {
                Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugException, _fileName, (int)PositionNo.UpdateProc1par_Exception);
                rtn = false;

            }

            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugEnd, _fileName, (int)PositionNo.UpdateProc1par_End);

            return rtn;
        }

        /// <summary>
        /// Removes the par file and swallows any error, leaving only a debug log entry.
        /// </summary>
        protected void DeleteProc1parInfo()
        {

            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugStart, _fileName, (int)PositionNo.DeleteProc1par);

            try
            {
                string strProc1par = "C:\\inetpub\\wwwroot\\ApplianceWeb\\Bat\\best_proc1.par";

                // par ファイル削除

                System.IO.File.Delete(strProc1par);
            }
            catch
            {
                Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugException, _fileName, (int)PositionNo.DeleteProc1par_Exception);
            }

            Logger.Debug(Logger.LogMode.DebugLog, Logger.FormatDebugEnd, _fileName, (int)PositionNo.DeleteProc1par_End);

        }

    } // end of public class FormFinish : System.Web.UI.Page
} // end of namespace Pelvitia.BackupExec.ApplianceTool.Web
