/*
 * Lets an operator change the appliance's admin user name and password and pushes the change to
 * the rest of the system. Page_Load reads the display language from session state on every
 * request, and all handlers use it to look up messages. On the first request it fills the labels
 * and resets the inputs. Save checks the two password fields, sends the change through a
 * PipeClient, records the new name and the password-changed flag in web.config according to the
 * returned ResultCode, and then writes batch parameter files through BatchManager. Reset only
 * re-runs the input initialization.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pelvitia.BackupExec.ApplianceTool.Utilities;
using System.Web.Configuration;

namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    public partial class FormPass : System.Web.UI.Page
    {
        /******************************************
        *  Definition local variables.
        ******************************************/
        private LanguageType _languageType = LanguageType.English;
        /// <summary>
        /// Passed unchanged as the last argument of BatchManager.CreateBatchParameterFile in
        /// WriteParameterFile.
        /// </summary>
        private const string BatProc3Param = "2";

        /// <summary>
        /// Passed to Logger calls so each debug or error line names this page as its source.
        /// </summary>
        const string _fileName = "best_pass.aspx.cs";
        /// <summary>
        /// Numeric log codes that start at 1001 and rise by one (no2 is 1002, no3 is 1003). Each is
        /// cast to int and logged to mark the step that wrote the entry; a few, such as no7 and
        /// no20, are logged from more than one branch.
        /// </summary>
        enum PositionNo
        {
            no1 = 1001,
            no2,
            no3,
            no4,
            no5,
            no6,
            no7,
            no8,
            no9,
            no10,
            no11,
            no12,
            no13,
            no14,
            no15,
            no16,
            no17,
            no18,
            no19,
            no20,
            no21,
            no22,
            no23,
            no24,
            no25,
            no26,
            no27,
            no28,
            no29,
            no30,
            no31,
            no32,
            no33,
            no34,
            no35,
            no36,
            no37,
            no38,
            no39,
            no40,
            no41,
            no42,
            no43,
            no44,
            no45,
            no46,
            no47,
            no48,
            no49,
            no50,
        }

        /// <summary>
        /// Any exception, including a missing or unknown session language, is caught here and shown
        /// as a generic error. The page is still rendered.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, _fileName, (int)PositionNo.no1);
            try
            {
                // If this line throws, _languageType keeps its English default, so the error
                // message set in the catch block is looked up in English.
                _languageType = (LanguageType)Enum.Parse(typeof(LanguageType), Session["Language"].ToString());

                // Labels and inputs are filled only on the first request. Running
                // InitializeControl on a postback would overwrite the user name and clear the
                // passwords before SaveButton_Click reads them.
                if (!IsPostBack)
                {
                    Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no2);

                    SetResource();
                    InitializeControl();
                }
                else
                {
                    Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no3);
                }

            }
            catch (Exception exception)
            {
                MessageLabel.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
                Logger.Error(Logger.LogMode.Both, exception, Logger.FormatDebugException, _fileName, (int)PositionNo.no4);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no5);
            }

        }

        /// <summary>
        /// Runs three stages in order and stops at the first that returns false: the local password
        /// check, SetPwAndDomainParameter and WriteParameterFile. The success message is set only
        /// after all three pass.
        /// </summary>
        protected void SaveButton_Click(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, _fileName, (int)PositionNo.no6);

            // The menu and page strings record in the message log which button was pressed on
            // which screen.
            string menu = ExternalResourceManager.GetString("SaveButton", _languageType);
            string page = ExternalResourceManager.GetString("SecurityDomainConfigurationTabThird", _languageType);
            Logger.Information(Logger.LogMode.MessageLogFile, Logger.FormatInformation, menu, page);

            // 空のパスワード、確認欄と異なるパスワードは送らない
            if (UserPwTextbox.Text.Length == 0 || UserPwTextbox.Text != ConfirmUserPwTextbox.Text)
            {
                // For example, "abc" typed against a confirmation of "abd" stops here, and nothing
                // is sent to the pipe or written to config. The user name is not checked here, so
                // an empty name goes on to the next stage.
                MessageLabel.Text = ExternalResourceManager.GetString("ChangePasswordFaliedMsg", _languageType);
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no7);
                return;
            }
            /*--- parameter handling process ---*/
            if (!SetPwAndDomainParameter())
            {
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no7);
                return;
            }

            // Runs only after the pipe accepted the change and both web.config updates succeeded,
            // so the parameter files receive the name and password that were just applied.
            if (!WriteParameterFile())
            {
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no8);
                return;
            }
            MessageLabel.Text = ExternalResourceManager.GetString("PasswordChangedMsg", _languageType);

            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no9);
        }

        /// <summary>
        /// Drops whatever was typed. The user name is reloaded from the AdminUserName setting, and
        /// the password fields and message are cleared.
        /// </summary>
        protected void ResetButton_Click(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, _fileName, (int)PositionNo.no10);

            string menu = ExternalResourceManager.GetString("ResetButton", _languageType);
            string page = ExternalResourceManager.GetString("SecurityDomainConfigurationTabThird", _languageType);
            Logger.Information(Logger.LogMode.MessageLogFile, Logger.FormatInformation, menu, page);

            InitializeControl();

            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no11);
        }

        /// <summary>
        /// set resorce.
        /// </summary>
        private void SetResource()
        {
            // Sets every label and button caption from the resource manager in the session
            // language. It must run before InitializeControl, which sets only values and limits.
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, _fileName, (int)PositionNo.no12);

            HeadlineUserInput.Text = ExternalResourceManager.GetString("NoteSecurityDomainConfFirstLabel", _languageType);
            UserNameLabel.Text = ExternalResourceManager.GetString("UsernameLabel", _languageType);
            // Enum.Parse throws if the setting is missing or invalid, and Page_Load's catch
            // handles that. While the flag is still Unchanged, the password label uses the wording
            // that marks the password as required.
            Constants.PasswordChangeFlag flagParam = (Constants.PasswordChangeFlag)Enum.Parse(typeof(Constants.PasswordChangeFlag), ConfigurationManager.AppSettings["PasswordChangeFlag"].ToString());
            if (flagParam == Constants.PasswordChangeFlag.Unchanged)
            {
                UserPwLabel.Text = ExternalResourceManager.GetString("RequiredPasswordLabel", _languageType);
            }
            else
            {
                UserPwLabel.Text = ExternalResourceManager.GetString("PasswordLabel", _languageType);
            }
            ConfirmUserPwLabel.Text = ExternalResourceManager.GetString("ConfirmPasswordLabel", _languageType);
            NoteUserInput.Text = ExternalResourceManager.GetString("NoteBEtoolAdminAppWebUILabel", _languageType);

            SaveButton.Text = ExternalResourceManager.GetString("SaveButton", _languageType);
            ResetButton.Text = ExternalResourceManager.GetString("ResetButton", _languageType);

            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no13);
        }

        /// <summary>
        /// initialize screen controll.
        /// </summary>
        private void InitializeControl()
        {
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, _fileName, (int)PositionNo.no14);

            //initialize AdminUser textbox.
            UserNameTextbox.Text = String.Empty;
            // These MaxLength values limit typing in the browser only. The server code reads Text
            // without checking its length.
            UserNameTextbox.MaxLength = 20;

            //initialize Password textbox.
            UserPwTextbox.TextMode = TextBoxMode.Password;
            // Password-mode boxes are rendered with an explicitly empty value attribute, so a
            // reset shows both fields blank.
            UserPwTextbox.Attributes.Add("value", String.Empty);
            UserPwTextbox.MaxLength = 128;

            //intitilize ConfirmPassword textBox.
            ConfirmUserPwTextbox.TextMode = TextBoxMode.Password;
            ConfirmUserPwTextbox.Attributes.Add("value", String.Empty);
            ConfirmUserPwTextbox.MaxLength = 128;

            //initialize command area.
            MessageLabel.Text = String.Empty;

            //当画面表示用のユーザIDの設定
            //AdminUserNameテキストボックスにアプリケーション構成ファイルに保存されている表示用ログインユーザー名を設定する
            UserNameTextbox.Text = ConfigurationManager.AppSettings["AdminUserName"];

            // Moves the cursor to the user name box when the page loads.
            UserNameTextbox.Focus();

            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no15);
        }

        /// <summary>
        /// パスワード/任意でドメイン参加エリアの登録値を取得しパラメータファイルを作成する
        /// </summary>
        /// <returns>true:Success  false：failure</returns>
        private bool SetPwAndDomainParameter()
        {
            // Sends the new name and password to the pipe, then updates web.config according to
            // the result. On SUCCESS it writes AdminUserName, and also PasswordChangeFlag if the
            // flag is still Unchanged. On PASSWORD_WRITE_E_INVALIDPASSWORD it writes only
            // AdminUserName. Any non-success code returns false with a message, and a success
            // whose config writes failed also returns false. If an exception occurs, both no28 and
            // no29 are logged as ends.
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, _fileName, (int)PositionNo.no16);

            try
            {
                //変数の生成と設定
                //管理者ログインパスワードの変更値の設定
                string userName = UserNameTextbox.Text;
                string userPw = UserPwTextbox.Text;


                //「セットアップ」アカウントユーザ名
                string sUserName = ConfigurationManager.AppSettings["UserName"];

                //「管理者」アカウント
                string adminUserName = ConfigurationManager.AppSettings["AdminUserName"];

                //返却用変数
                bool returnValue = true;
                bool returnAdminUserName = true;
                bool returnPasswordChangeFlag = true;

                //返却用引数
                ArrayList messageParam = new ArrayList();

                //画面から入力したパスワードの登録
                //登録結果の判定の結果から
                //errorの場合は処理を抜ける

                ResultCode resultCode;
                // The client is disposed right after this single call. Only the returned code,
                // cast to ResultCode, is used afterwards.
                using (PipeClient client = new PipeClient())
                {
                    // adminUserName is read before any rewrite, so it is still the stored name.
                    // For example, if config holds "admin" and the user typed "ops", the call
                    // sends "ops" together with "admin", which is passed twice.
                    resultCode = (ResultCode)client.SendNamePasswordChange(userName, userPw, adminUserName, sUserName, adminUserName);
                }

                switch (resultCode)
                {
                    case ResultCode.SUCCESS:
                        Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no17);
                        // web.config is rewritten only after the pipe reports SUCCESS or
                        // INVALIDPASSWORD. A failed write only sets returnAdminUserName to false
                        // and is reported further down.
                        returnAdminUserName = RewriteWebconfig("AdminUserName", userName);
                        //「パスワード変更」フラグが0:未変更の場合、1:変更済みにする
                        Constants.PasswordChangeFlag flagParam = (Constants.PasswordChangeFlag)Enum.Parse(typeof(Constants.PasswordChangeFlag), ConfigurationManager.AppSettings["PasswordChangeFlag"].ToString());
                        if (flagParam == Constants.PasswordChangeFlag.Unchanged)
                        {
                            int passwordChange = (int)Constants.PasswordChangeFlag.Changed;
                            // The flag is stored as its numeric value. Enum.Parse accepts numeric
                            // strings as well as names, so the next parse of this setting still
                            // works.
                            returnPasswordChangeFlag = RewriteWebconfig("PasswordChangeFlag", passwordChange.ToString());
                        }
                        break;
                    // Here the name is saved to web.config, but the check below still returns
                    // false. As a result, the flag is left unchanged and WriteParameterFile is not
                    // run.
                    case ResultCode.PASSWORD_WRITE_E_INVALIDPASSWORD:
                        Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no18);
                        returnAdminUserName = RewriteWebconfig("AdminUserName", userName);
                        break;

                    default:
                        Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no19);
                        break;
                }

                //エラー判定を行う
                if (resultCode == ResultCode.PASSWORD_WRITE_E_USERNAME_INVALIDE)
                {
                    // The result code is appended in parentheses as an unsigned decimal, so the
                    // user can report which pipe error occurred.
                    MessageLabel.Text = ExternalResourceManager.GetString("ChangeUserNameFaliedMsg", _languageType) + String.Format("({0})", (uint)resultCode);
                    Logger.Error(Logger.LogMode.MessageLogFile, Logger.FormatDebugException, ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + String.Format("({0})", (uint)resultCode), (int)PositionNo.no20);

                    returnValue = false;
                    return returnValue;
                }
                else if (resultCode == ResultCode.PASSWORD_WRITE_E_INVALIDPASSWORD)
                {
                    MessageLabel.Text = ExternalResourceManager.GetString("ChangePasswordFaliedMsg", _languageType) + String.Format("({0})", (uint)resultCode);
                    Logger.Error(Logger.LogMode.MessageLogFile, Logger.FormatDebugException, ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + String.Format("({0})", (uint)resultCode), (int)PositionNo.no20);

                    returnValue = false;
                    return returnValue;
                }
                else if (resultCode != ResultCode.SUCCESS)
                {
                    // Any other non-success code gets the generic contact-admin text with its
                    // code. Unlike the two cases above, this case did not rewrite web.config.
                    MessageLabel.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + String.Format("({0})", (uint)resultCode);
                    Logger.Error(Logger.LogMode.MessageLogFile, Logger.FormatDebugException, ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + String.Format("({0})", (uint)resultCode), (int)PositionNo.no20);

                    returnValue = false;
                    return returnValue;
                }

                //コンフィグファイル変更エラー発生の場合
                if (!returnAdminUserName || !returnPasswordChangeFlag)
                {
                    // Only a SUCCESS result reaches this point. Here the pipe change succeeded but
                    // at least one web.config write failed.
                    Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no21);
                    if (!returnAdminUserName)
                    {
                        Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no22);
                        messageParam.Add(MessageID.AdminUserNameConfigWriteError.ToString());
                    }
                    if (!returnPasswordChangeFlag)
                    {
                        Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no24);
                        messageParam.Add(MessageID.PasswordFlagConfigWriteError.ToString());
                    }

                    string strMessage = String.Empty;
                    //エラーメッセージ文字列の生成
                    //「保存に失敗しました。（*******  ,  *******）」*******は、エラー項目(AdminUserNameConfigWriterError, PasswordFlagConfigWriteError)
                    foreach (string strParam in messageParam)
                    {
                        // The first item is added without a separator and later ones are prefixed
                        // with ", ". For example, if both writes failed, the text is
                        // "AdminUserNameConfigWriteError, PasswordFlagConfigWriteError".
                        if (strMessage != "")
                        {
                            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no24);
                            strMessage = strMessage + ", " + strParam;
                        }
                        else
                        {
                            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no25);
                            strMessage += strParam;
                        }

                    }

                    // The trailing line break is added only to the label text, not to the logged
                    // message.
                    MessageLabel.Text = ExternalResourceManager.GetString("InternalErrorMsg", _languageType) + String.Format("({0})", strMessage) + "\r\n";
                    Logger.Error(Logger.LogMode.MessageLogFile, Logger.FormatDebugException, ExternalResourceManager.GetString("InternalErrorMsg", _languageType) + String.Format("({0})", strMessage), (int)PositionNo.no26);

                    returnValue = false;

                    return returnValue;
                }
                return returnValue;
            }
            catch (Exception exception)
            {
                // Any exception in the pipe call or the result handling ends here with a generic
                // message and false.
                MessageLabel.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
                Logger.Error(Logger.LogMode.Both, exception, Logger.FormatDebugException, _fileName, (int)PositionNo.no27);
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no28);

                return false;
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no29);
            }
        }

        /// <summary>
        /// web.configの値を変更する
        /// </summary>
        /// <param name="keyword">変更したいkey(文字列)</param>
        /// <param name="inputWord">変更したい値(文字列)</param>
        /// <returns>true:Success  false：failure</returns>
        private bool RewriteWebconfig(string keyword, string inputWord)
        {
            // Opens the root web.config, sets one existing appSettings key and saves the file. It
            // returns false instead of throwing on any error. It is called only for AdminUserName
            // and PasswordChangeFlag, and both the key and the value are written to the debug log.
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, _fileName, (int)PositionNo.no30);


            string strLogMessage = keyword + " :" + inputWord;
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugParameter, strLogMessage);

            try
            {
                //OpenWebconfigurationの引数は仮想パスで記述
                Configuration config = WebConfigurationManager.OpenWebConfiguration("/");
                // The key must already exist. Settings returns null for an unknown key, so .Value
                // throws, the catch runs and the method returns false.
                config.AppSettings.Settings[keyword].Value = inputWord;
                config.Save();
            }
            catch (Exception exception)
            {
                Logger.Error(Logger.LogMode.Both, exception, Logger.FormatDebugException, _fileName, (int)PositionNo.no31);
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no32);
                return false;
            }
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no33);
            return true;
        }

        /// <summary>
        /// パラメータファイルの作成
        /// </summary>
        /// <returns>true:Success  false：failure</returns>
        private bool WriteParameterFile()
        {
            // Collects the typed name and password, the SubAdminUserName setting, an empty
            // sub-account password, a host name, and three file paths under the application
            // folder. It passes them to BatchManager.CreateBatchParameterFile and returns that
            // call's result. It has no catch of its own and sets no message.
            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugStart, _fileName, (int)PositionNo.no34);

            //画面から取得した各パラメータの値をローカル変数に代入する
            string userName = UserNameTextbox.Text;
            string userPw = UserPwTextbox.Text;

            //「セットアップ」アカウントのユーザ名をsUserNameに格納

            string sUserName = ConfigurationManager.AppSettings["SubAdminUserName"];

            // No value is ever assigned to this after this line, so the parameter files always get
            // an empty string for it.
            string subUserPassword = String.Empty;
            string fqdnName = String.Empty;

            //登録されているドメイン情報が参加する場合はフルドメイン名を取得する
            DomainSetting domainSetting = SettingManager.GetDomainSetting();
            if (domainSetting.JoinDomain)
            {
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no35);
                // For example, HostName "srv01" and Domain "corp.local" give "srv01.corp.local".
                // When the domain is not joined, only "srv01" is used.
                fqdnName = String.Format("{0}.{1}", domainSetting.HostName, domainSetting.Domain);
            }
            else//参加しないの場合はドメイン登録情報からホスト名を取得する
            {
                Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no36);
                fqdnName = domainSetting.HostName;
            }

            //「管理者アカウントが指定されています」のエラーが無くなったため、パラメータ7をセットしなくてもエラーが発生しなくなったが、
            //エラーが発生しないだけなので、Webが記述されているメソッドに「2」を記述する。
            string decFlag = BatProc3Param;

            //IISのアプリケーションパスを作る
            //末尾に「/」・・HttpRuntime.AppDomainAppPathはアプリケーション物理パスが入る
            string strPath = HttpRuntime.AppDomainAppPath;

            //app.configから値を取る
            string filePath1 = System.IO.Path.Combine(strPath, ConfigurationManager.AppSettings["BatProc1"]);
            // Path.Combine returns the setting alone if it is an absolute path, and throws if the
            // setting is missing.
            string filePath2 = System.IO.Path.Combine(strPath, ConfigurationManager.AppSettings["BatProc2"]);
            string filePath3 = System.IO.Path.Combine(strPath, ConfigurationManager.AppSettings["BatProc3"]);

            //変数の設定
            string[] filePathAry ={
                                       filePath1,
                                       filePath2,
                                       filePath3
                                   };

            // The array keeps BatProc1, BatProc2 and BatProc3 in that order for BatchManager.
            bool blRet = BatchManager.CreateBatchParameterFile(filePathAry,
                                                               userName, userPw, sUserName, subUserPassword, fqdnName,
                                                               decFlag);

            Logger.Debug(Logger.LogMode.Both, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no37);
            // False from BatchManager makes SaveButton_Click return without showing the success
            // message.
            return blRet;

        }
    }
}
