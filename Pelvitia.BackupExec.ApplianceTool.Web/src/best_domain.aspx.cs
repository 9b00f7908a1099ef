/*
 * Lets a user change the appliance's host name and join or leave a domain, sending the change
 * through PipeClient and showing the returned code. On the first request Page_Load localizes the
 * form, makes the web.config Host setting match the stored host name, and fills the form from
 * SettingManager. SaveDomain_Click sends the form values. When the session's StartingKind is "0",
 * it writes the restart parameter files first and rewrites them with the old host name if the
 * request fails. ResetDomain_Click clears the form and reloads it from the stored settings.
 */
using System;
using System.Web.UI;
using System.Configuration;
using System.Web.Configuration;
using System.IO;
using System.Text;
using Pelvitia.BackupExec.ApplianceTool.Utilities;

namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    public partial class FormDomain : System.Web.UI.Page
    {
        /// <summary>
        /// Logged together with a PositionNo value so that entries from this page can be traced.
        /// </summary>
        private const string Filename = "best_domain.aspx.cs";
        /// <summary>
        /// Reparsed on every request, postbacks included, so the button handlers always use the
        /// session's current language.
        /// </summary>
        private LanguageType _languageType = LanguageType.Japanese;

        //ドメインキャプション外部ファイル
        const string DomainCaptionJp = "ExternalFile/domain_caption_jp.txt";
        const string DomainCaptionEn = "ExternalFile/domain_caption_en.txt";
        /// <summary>
        /// Logged in place of a position number when the caption file for the current language is
        /// absent.
        /// </summary>
        const string DomainCaptionError = "domain caption file not found";

        //２重登録以外のエラーコード範囲
        const uint ChangeErrorCodeMin = 2000000000;
        /// <summary>
        /// Bounds of the band of result codes reported as errors other than a duplicate
        /// registration. A code strictly between the two is such an error, and any other
        /// non-success code is reported as a duplicate host or domain name. For example, 2000000013
        /// lies inside the band, while 2000000000 itself and 5 lie outside it.
        /// </summary>
        const uint ChangeErrorCodeMax = 2147483648;

        //起動区分(2：再起動)
        const string BatProc3Param = "2";

        //フルバックアップ再起動(0:Startup)
        const string StartingKindFBU = "0";

        /// <summary>
        /// ポジションNo
        /// </summary>
        private enum PositionNo
        {
            /// <summary>
            /// Each value tells Logger where in the page a line came from. Each method has its own
            /// block of ten, and the first value of a block marks that method's start and end
            /// lines.
            /// </summary>
            Page_Load = 1000,                                   //Page_Load 
            NoPostBack = 1001,                                  //非PostBack
            Page_Load_Exception = 1002,                         //Page_Loadエラー
            SetDomainParameter = 1010,                          //SetDomainParameter 
            DomainMenber = 1011,                                //ドメイン定義あり
            NotDomainMenber = 1012,                             //ドメイン定義なし
            SetDomainParameter_Exception = 1013,                //SetDomainParameterエラー
            SaveDomain_Click = 1020,                            //「保存」ボタンイベント
            SaveDomain_Click_Success = 1021,                    //「保存」ボタンイベント成功
            SaveDomain_Click_Failure = 1022,                    //「保存」ボタンイベント失敗
            SaveDomain_Click_Exception = 1023,                  //「保存」ボタンイベントエラー
            SaveDomain_Click_HostNameError = 1024,              //「保存」ボタンイベントホスト名2重登録エラー
            SaveDomain_Click_DomainError = 1025,                //「保存」ボタンイベントドメイン2重登録エラー
            SaveDomain_Click_Failed = 1025,                     //「保存」ボタンイベントドメインユーザ2重登録エラー
            StartingKindFBU = 1026,                             //フルバックイング再起動時のレスポンス待ち
            StartingKindFBU_Failed = 1027,                      //フルバックイング再起動失敗
            ResetDomain_Click = 1030,                           //「リセット」ボタンイベント
            ResetTextboxParameter = 1040,                       //ResetTextboxParameter
            RewriteWebconfig = 1050,                            //RewriteWebconfig
            RewriteWebconfig_Exception = 1051,                  //RewriteWebconfig_Exception
            SetResource = 1060,                                 //SetResource
            WriteParameterFile = 1070,                          //再起動起動制御ファイル更新
            WriteParameterFile_DomainMenber = 1071,             //ドメイン定義あり
            WriteParameterFile_NotDomainMenber = 1072,          //ドメイン定義なし
            WriteParameterFile_IsExistFile = 1072,              //ファイルが存在する
        }

        /// <summary>
        /// リソース設定
        /// </summary>
        protected void SetResource()
        {
            // The radio-item texts set here are what SetDomainParameter later searches for with
            // FindByText, so this method must run first. The radio list must contain items with
            // the values "0" and "1", or the FindByValue lookups return null and the assignments
            // throw.
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, Filename, (int)PositionNo.SetResource);
            this.HostNameLabel.Text = ExternalResourceManager.GetString("SetNewHostNameLabel", _languageType);
            this.DomainNameLabel.Text = ExternalResourceManager.GetString("DomainNameLabel", _languageType);
            this.DomainUserNameLabel.Text = ExternalResourceManager.GetString("DomainUserNameLabel", _languageType);
            this.PasswordLabel.Text = ExternalResourceManager.GetString("DomainPasswordLabel", _languageType);
            this.DomainRadioButton.Items.FindByValue("0").Text
                = ExternalResourceManager.GetString("JoinDomainRoleConfigurationRadiobutton", _languageType);
            this.DomainRadioButton.Items.FindByValue("1").Text
                = ExternalResourceManager.GetString("LeaveDomainRoleConfigurationRadiobutton", _languageType);
            this.SaveDomainButton.Text = ExternalResourceManager.GetString("SaveButton", _languageType);
            this.ResetButton.Text = ExternalResourceManager.GetString("ResetButton", _languageType);

            //ドメインキャプション
            string fileName = string.Empty;
            // Any language other than Japanese gets the English caption file.
            if (_languageType == LanguageType.Japanese)
            {
                fileName = Path.Combine(System.Web.HttpRuntime.AppDomainAppPath, DomainCaptionJp);
            }
            else
            {
                fileName = Path.Combine(System.Web.HttpRuntime.AppDomainAppPath, DomainCaptionEn);
            }

            // A missing caption file is logged to the log file only, and the caption area keeps
            // its markup content.
            if (System.IO.File.Exists(fileName) == false)
            {
                Logger.Error(Logger.LogMode.File, Logger.FormatDebugException, Filename, DomainCaptionError);
            }
            else
            {
                string domainCaption = string.Empty;
                // The caption files are read as Shift_JIS, so they must be saved in that encoding
                // for Japanese text to display correctly.
                using (StreamReader reader = new StreamReader(fileName, Encoding.GetEncoding("Shift_JIS")))
                {
                    domainCaption = reader.ReadToEnd();
                }
                // Wrapping the text in pre keeps the file's line breaks and spacing as written.
                this.DomainCaption.InnerHtml = "<pre>" + domainCaption + "</pre>";
            }

            //旧ホスト名
            OldHostName.Value = ConfigurationManager.AppSettings["Host"].ToString();
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, Filename, (int)PositionNo.SetResource);
        }

        /// <summary>
        /// Page_Loadメソッド
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, Filename, (int)PositionNo.Page_Load);

            try
            {
                // This runs on postbacks too. If the Language session value is missing, it throws
                // on every request, Page_Load's catch logs it, and the click handlers then use the
                // Japanese default.
                this._languageType = (LanguageType)Enum.Parse(typeof(LanguageType), Session["Language"].ToString());

                // The form is filled only on the first request, and on postbacks the controls keep
                // what the user entered. The order matters. SetResource first sets OldHostName
                // from web.config, and RewriteWebconfig then replaces that value when it differs
                // from the stored host name. SetResource must also come before SetDomainParameter,
                // which looks up a radio item by its localized text.
                if (IsPostBack == false)
                {
                    //非POSTBACKの場合
                    Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, Filename, (int)PositionNo.NoPostBack);

                    //リソース設定
                    SetResource();

                    //Webconfigチェック
                    RewriteWebconfig();
                    //ドメイン設定
                    SetDomainParameter();

                    //カーソル位置をホスト名に移す
                    this.txtHostName.Focus();
                }
            }
            catch (Exception ex)
            {
                // A failure in the first-load steps is only logged, and the page still renders
                // with whatever was set before the failure.
                Logger.Error(Logger.LogMode.Both, ex, Logger.FormatDebugException, Filename, (int)PositionNo.Page_Load_Exception);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, Filename, (int)PositionNo.Page_Load);
            }
        }

        /// <summary>
        /// 「保存」ボタンイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        protected void SaveDomain_Click(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, Filename, (int)PositionNo.SaveDomain_Click);

            try
            {
                // The localized button caption and tab name are logged so the log shows which
                // action on which tab was taken.
                string caption = ExternalResourceManager.GetString("SaveButton", _languageType);
                string tabName = ExternalResourceManager.GetString("RoleConfigurationTabThird", _languageType);
                Logger.Information(Logger.LogMode.File, Logger.FormatInformation, caption, tabName);

                //コントロール値取得
                string hostName = this.txtHostName.Text;
                // The list position is cast straight to ModeDomainState, so the list order must
                // match that enum's numeric values; with nothing selected the index is -1.
                int roleType = this.DomainRadioButton.SelectedIndex;
                string domainName = this.txtDomainName.Text;
                string domainUser = this.txtDomainUserName.Text;
                string password = this.txtPassword.Text;
                // Read from web.config so that it holds the host name in effect before this save;
                // it is sent with the request and reused if the request fails.
                string oldHostName = ConfigurationManager.AppSettings["Host"];


                // 起動区分取得
                string startingKind;
                // A missing StartingKind session value throws here and lands in the catch, which
                // shows ErrorContactAdminMsg without sending anything.
                startingKind = this.Session["StartingKind"].ToString();

                // フルバックアップ再起動時にファイル出力
                if (String.Compare(startingKind, StartingKindFBU) == 0)
                {
                    // Under a full-backup restart ("0"), the parameter files are written with the
                    // new host name before the request is sent. A write failure therefore stops
                    // the save before anything is requested.
                    Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, Filename, (int)PositionNo.StartingKindFBU);

                    if (WriteParameterFile(hostName) == false)
                    {
                        //再起動起動制御ファイルの作成に失敗した場合
                        Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, Filename, (int)PositionNo.SaveDomain_Click_Failed);
                        // Returning here leaves Message unchanged, so no error text appears on the
                        // page for this case.
                        return;
                    }
                }

                // The pipe client is disposed after its single request.
                using (PipeClient pipeClient = new PipeClient())
                {

                    //ドメイン設定依頼
                    uint iRet = pipeClient.SendHostDomainSetting(
                                    hostName
                                    , (PipeClient.ModeDomainState)roleType
                                    , domainName
                                    , domainUser
                                    , password
                                    , oldHostName
                                    );
                    // Enum.Parse accepts the numeric string even when it names no ResultCode
                    // member, so every code the pipe returns reaches the checks below. Only
                    // SUCCESS is treated as success.
                    ResultCode result = (ResultCode)Enum.Parse(typeof(ResultCode), iRet.ToString());
                    if (result == ResultCode.SUCCESS)
                    {
                        //正常終了は応答後、ドメイン変更
                        Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, Filename, (int)PositionNo.SaveDomain_Click_Success);

                        // Only the message changes on success; the form keeps the submitted
                        // values.
                        this.Message.Text = ExternalResourceManager.GetString("HasBeenCompletedAndWait10MinMsg", _languageType);

                    }
                    else
                    {
                        // For example, iRet = 2000000013 is above the minimum and below the
                        // maximum, so it skips this branch and shows ErrorContactAdminMsg. iRet =
                        // 1500 is below the minimum and is reported as a duplicate name.
                        if ((iRet <= ChangeErrorCodeMin) || (iRet >= ChangeErrorCodeMax))
                        {
                            //サーバー名の2重登録
                            if (hostName != oldHostName)
                            {
                                // A changed host name means the duplicate is reported against the
                                // host name; an unchanged one means it is reported against the
                                // domain.
                                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, Filename, (int)PositionNo.SaveDomain_Click_HostNameError);

                                // The numeric code is appended in parentheses, for example
                                // "(1500)", so the user can quote it.
                                string errcode = string.Format("({0})", iRet);
                                this.Message.Text = ExternalResourceManager.GetString("ChangeHostNameFaliedMsg", _languageType) + errcode;
                            }
                            else
                            {
                                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, Filename, (int)PositionNo.SaveDomain_Click_DomainError);

                                string errcode = string.Format("({0})", iRet);
                                this.Message.Text = ExternalResourceManager.GetString("ChangeDomainFaliedMsg", _languageType) + errcode;
                            }
                        }
                        else
                        {
                            //２重登録以外のエラー
                            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, Filename, (int)PositionNo.SaveDomain_Click_Failure);

                            string errcode = string.Format("({0})", iRet);
                            this.Message.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + errcode;
                        }


                        // フルバックアップ再起動時に起動区分ファイルに起動区分を書き込む
                        if (String.Compare(startingKind, StartingKindFBU) == 0)
                        {
                            // After a failed request under a full-backup restart, the parameter
                            // files are rewritten with the old host name, replacing the new name
                            // written before the request. A failure of this rewrite is only
                            // logged.
                            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, Filename, (int)PositionNo.StartingKindFBU);

                            if (WriteParameterFile(oldHostName) == false)
                            {
                                //書き込みに失敗した場合
                                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, Filename, (int)PositionNo.SaveDomain_Click_Failed);
                            }

                        }

                        // The error text shown on the page is also written to the log file.
                        Logger.Error(Logger.LogMode.File, this.Message.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Both, ex, Logger.FormatDebugException, Filename, (int)PositionNo.SaveDomain_Click_Exception);
                // Any exception, including one from the pipe, replaces the message with the
                // generic contact-admin text and no code.
                this.Message.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, Filename, (int)PositionNo.SaveDomain_Click);
            }
        }

        /// <summary>
        /// 「リセット」ボタンイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        protected void ResetDomain_Click(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, Filename, (int)PositionNo.ResetDomain_Click);

            try
            {
                // After the press is logged, the form is cleared and then refilled from the stored
                // settings. Host name and domain return to their saved values, while user name and
                // password stay empty.
                string caption = ExternalResourceManager.GetString("ResetButton", _languageType);
                string tabName = ExternalResourceManager.GetString("RoleConfigurationTabThird", _languageType);
                Logger.Information(Logger.LogMode.File, Logger.FormatInformation, caption, tabName);

                //Textboxに値を設定
                ResetControlsParameter();

                //ドメイン設定
                SetDomainParameter();
            }

            catch (Exception ex)
            {
                // Errors are logged under the method's own start position, and no message is shown
                // on the page.
                Logger.Error(Logger.LogMode.Both, ex, Logger.FormatDebugException, Filename, (int)PositionNo.ResetDomain_Click);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, Filename, (int)PositionNo.ResetDomain_Click);
            }
        }

        /// <summary>
        /// Textboxに値を設定
        /// </summary>
        private void SetDomainParameter()
        {
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, Filename, (int)PositionNo.SetDomainParameter);
            try
            {
                // Values come from SettingManager on each call, not from the form, so both the
                // first load and Reset show the stored settings.
                DomainSetting domainSetting = SettingManager.GetDomainSetting();

                //ホスト名
                this.txtHostName.Text = domainSetting.HostName;

                //ドメイン
                if (domainSetting.JoinDomain == true)
                {
                    //ドメイン構成員場合は、ドメイン表示
                    Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, Filename, (int)PositionNo.DomainMenber);
                    // The domain field is filled only for a domain member; otherwise it keeps its
                    // current text, which is empty after a reset.
                    this.txtDomainName.Text = domainSetting.Domain;
                }
                else
                {
                    //ドメイン未構成員場合は、ドメインからの離脱を選択不可に
                    Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, Filename, (int)PositionNo.NotDomainMenber);
                    // The item is found by the localized text that SetResource set. If no item
                    // matches, the null result throws and the catch shows ErrorContactAdminMsg.
                    // Nothing here re-enables the item when the host is a member.
                    this.DomainRadioButton.Items.FindByText(
                        ExternalResourceManager.GetString("LeaveDomainRoleConfigurationRadiobutton", _languageType)).Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Both, ex, Logger.FormatDebugException, Filename, (int)PositionNo.SetDomainParameter_Exception);
                this.Message.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, Filename, (int)PositionNo.SetDomainParameter);
            }
        }

        /// <summary>
        /// Webconfigを再書き込みする
        /// </summary>
        private void RewriteWebconfig()
        {
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, Filename, (int)PositionNo.RewriteWebconfig);
            // The Host appSetting mirrors the host name held by SettingManager, and this method
            // brings web.config back in line when the two differ.
            string key = "Host";
			try
			{
                DomainSetting domainSetting = SettingManager.GetDomainSetting();
                string parameterStr = key + " :" + domainSetting.HostName;
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugParameter, parameterStr);

				// Opens the configuration for the virtual path "/" so that its appSettings can be
				// changed and saved.
				Configuration config =
					WebConfigurationManager.OpenWebConfiguration("/");

                // A missing Host key makes the indexer return null, so this access throws, and the
                // catch reports it as an internal error.
                if (config.AppSettings.Settings[key].Value != domainSetting.HostName)
				{
					config.AppSettings.Settings[key].Value = domainSetting.HostName;
					// The file is saved only when the values differ, so an unchanged configuration
					// is not rewritten.
					config.Save();
                    // Keeps the hidden old-host-name field, which SetResource set from web.config,
                    // in step with the value just saved.
                    OldHostName.Value = domainSetting.HostName;
				}

			}
			catch (Exception e)
			{
                Logger.Error(Logger.LogMode.Both, e, Logger.FormatDebugException, Filename, (int)PositionNo.RewriteWebconfig_Exception);
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, Filename, (int)PositionNo.RewriteWebconfig);
                ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
                // The internal-error message carries the fixed code 2000000013 in parentheses,
                // followed by a line break.
                this.Message.Text =
                    ExternalResourceManager.GetString("InternalErrorMsg", _languageType)
                    + string.Format("({0})", 2000000013u)
                    + "\r\n";
            }

			Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, Filename, (int)PositionNo.RewriteWebconfig);
        }

        /// <summary>
        /// コントロールの値をクリア
        /// </summary>
        private void ResetControlsParameter()
        {
            // Clears every input and the message, and selects the first radio item;
            // SetDomainParameter then refills the host and domain fields.
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, Filename, (int)PositionNo.ResetTextboxParameter);
            this.txtHostName.Text = string.Empty;
            this.txtDomainName.Text = string.Empty;
            this.txtDomainUserName.Text = string.Empty;
            this.txtPassword.Text = string.Empty;
            this.DomainRadioButton.SelectedIndex = 0;	// 初期値
            this.Message.Text = string.Empty;
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, Filename, (int)PositionNo.ResetTextboxParameter);
        }

        /// <summary>
        /// 再起動起動制御ファイルの作成
        /// </summary>
        private bool WriteParameterFile(string hostName)
        {
            // Builds the restart arguments and passes them to BatchManager for the three files
            // named by the BatProc1 to BatProc3 settings, returning BatchManager's result. If the
            // BatProc1 file does not exist, nothing is written and true is returned.
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, Filename, (int)PositionNo.WriteParameterFile);

            //プロセス再起動用引数
            string subUserPassword = string.Empty;
            string adminUserName = string.Empty;
            string userName = ConfigurationManager.AppSettings["SubAdminUserName"];
            string adminPassword = string.Empty;
            // The starting kind written is always "2", the restart kind, whatever the session's
            // StartingKind is.
            string startingKind = BatProc3Param;
            string hostFqdn = string.Empty;

            // ドメイン確認
            DomainSetting domainSetting = SettingManager.GetDomainSetting();
            // ドメインを考慮したホスト名を入れる
            if (domainSetting.JoinDomain == true)
            {
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, Filename, (int)PositionNo.WriteParameterFile_DomainMenber);
                // For example, host "srv01" in domain "corp.local" gives "srv01.corp.local". The
                // domain used is the stored one, not the one typed into the form.
                hostFqdn = String.Format("{0}.{1}", hostName, domainSetting.Domain);
            }
            else
            {
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, Filename, (int)PositionNo.WriteParameterFile_NotDomainMenber);
                hostFqdn = hostName;
            }

            // パスを絶対パスのフルパスに変換
            string fileName_Proc1 = Path.Combine(System.Web.HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["BatProc1"]);
            string fileName_Proc2 = Path.Combine(System.Web.HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["BatProc2"]);
            string fileName_Proc3 = Path.Combine(System.Web.HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["BatProc3"]);

            bool blRet = true;

            // 管理ユーザー名，パスワードの取得
            if (System.IO.File.Exists(fileName_Proc1) == true)
            {
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, Filename, (int)PositionNo.WriteParameterFile_IsExistFile);

                // The existing BatProc1 file supplies the administrator name and password to carry
                // into the new files.
                using (StreamReader reader = new StreamReader(fileName_Proc1, Encoding.GetEncoding("Shift_JIS")))
                {
                    int i = 0;
                    while (reader.Peek() >= 0)
                    {
                        switch (i)
                        {
                            case 0:
                                adminUserName = reader.ReadLine();
                                i++;
                                break;
                            case 1:
                                adminPassword = reader.ReadLine();
                                i++;
                                break;
                            case 2:
                                i++;
                                break;
                            default:
                                i++;
                                break;
                        }
                        if (i >= 3)
                        {
                            break;
                        }
                    }
                }

                // 起動区分ファイル出力
                string[] strFileName = { fileName_Proc1, fileName_Proc2, fileName_Proc3 };
                // All three paths receive the same argument set, with the empty sub-user password
                // and the SubAdminUserName setting passed as they stand.
                blRet = BatchManager.CreateBatchParameterFile(strFileName, 
                                                            adminUserName, 
                                                            adminPassword, 
                                                            userName,
                                                            subUserPassword,
                                                            hostFqdn,
                                                            startingKind);
            }

            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, Filename, (int)PositionNo.WriteParameterFile);
            // Returns false only when BatchManager reports a failure.
            return blRet;

        }
    }
}
