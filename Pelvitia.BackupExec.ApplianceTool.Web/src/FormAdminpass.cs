using System;
using System.Configuration;
using System.Web.UI.WebControls;

using Pelvitia.BackupExec.ApplianceTool.Utilities;

namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    /// <summary>
    /// Inherits from Web.UI.Page
    /// Display to change the password admin login
    /// </summary>
    public class FormAdminpass : System.Web.UI.Page
    {
        /// <summary>
        /// a number of display location
        /// </summary>
        private enum PositionNo
        {
            /// <summary>
            /// no1
            /// </summary>
            no1 = 1001,

            /// <summary>
            /// no2
            /// </summary>
            no2 = 1002,

            /// <summary>
            /// no3
            /// </summary>
            no3 = 1003,

            /// <summary>
            /// no4
            /// </summary>
            no4 = 1004,

            /// <summary>
            /// no5
            /// </summary>
            no5 = 1005,

            /// <summary>
            /// no6
            /// </summary>
            no6 = 1006,

            /// <summary>
            /// no7
            /// </summary>
            no7 = 1007,

            /// <summary>
            /// no8
            /// </summary>
            no8 = 1008,

            /// <summary>
            /// no9
            /// </summary>
            no9 = 1009,

            /// <summary>
            /// no10
            /// </summary>
            no10 = 1010,

            /// <summary>
            /// no11
            /// </summary>
            no11 = 1011,

            /// <summary>
            /// no12
            /// </summary>
            no12 = 1012,

            /// <summary>
            /// no13
            /// </summary>
            no13 = 1013,

            /// <summary>
            /// no14
            /// </summary>
            no14 = 1014,

            /// <summary>
            /// no15
            /// </summary>
            no15 = 1015,

            /// <summary>
            /// no16
            /// </summary>
            no16 = 1016,

            /// <summary>
            /// no17
            /// </summary>
            no17 = 1017,

            /// <summary>
            /// no18
            /// </summary>
            no18 = 1018,

            /// <summary>
            /// no19
            /// </summary>
            no19 = 1019,

            /// <summary>
            /// no20
            /// </summary>
            no20 = 1020,

            /// <summary>
            /// no21
            /// </summary>
            no21 = 1021,

            /// <summary>
            /// no22
            /// </summary>
            no22 = 1022,

            /// <summary>
            /// no23
            /// </summary>
            no23 = 1023,

            /// <summary>
            /// no24
            /// </summary>
            no24 = 1024,

            /// <summary>
            /// no25
            /// </summary>
            no25 = 1025,

            /// <summary>
            /// no26
            /// </summary>
            no26 = 1026,

            /// <summary>
            /// no27
            /// </summary>
            no27 = 1027,

            /// <summary>
            /// no28
            /// </summary>
            no28 = 1028,

            /// <summary>
            /// no29
            /// </summary>
            no29 = 1029,

            /// <summary>
            /// no30
            /// </summary>
            no30 = 1030,

            /// <summary>
            /// no31
            /// </summary>
            no31 = 1031,

            /// <summary>
            /// no32
            /// </summary>
            no32 = 1032,

            /// <summary>
            /// no33
            /// </summary>
            no33 = 1033,

            /// <summary>
            /// no34
            /// </summary>
            no34 = 1034,

            /// <summary>
            /// no35
            /// </summary>
            no35 = 1035,

            /// <summary>
            /// no36
            /// </summary>
            no36 = 1036,

            /// <summary>
            /// no37
            /// </summary>
            no37 = 1037,

            /// <summary>
            /// no38
            /// </summary>
            no38 = 1038
        }

        /// <summary>
        /// File name
        /// </summary>
        private const string _fileName = "best_adminpass.aspx.cs";

        /// <summary>
        /// user name label
        /// </summary>
        protected Label UserNameLabel;

        /// <summary>
        /// user name textbox
        /// </summary>
        protected TextBox UserNameTextbox;

        /// <summary>
        /// manual link
        /// </summary>
        protected LinkButton LinkButton2;

        /// <summary>
        /// manual image
        /// </summary>
        protected Image Image2;

        /// <summary>
        /// new password label
        /// </summary>
        protected Label PassLabel;

        /// <summary>
        /// new password textbox
        /// </summary>
        protected TextBox PassTextbox;

        /// <summary>
        /// confirm password label
        /// </summary>
        protected Label ConfirmPassLabel;

        /// <summary>
        /// confirm password textbox
        /// </summary>
        protected TextBox ConfirmPassTextbox;

        /// <summary>
        /// save button
        /// </summary>
        protected Button SavePassButton;

        /// <summary>
        /// reset button
        /// </summary>
        protected Button ResetPassButton;

        /// <summary>
        /// message label
        /// </summary>
        protected Label MessageLabel;

        /// <summary>
        /// Language
        /// </summary>
        private LanguageType _languageType = LanguageType.Japanese;

        #region Page_Load
        /// <summary>
        /// Page load process
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event arguments</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugStart, _fileName, (int)PositionNo.no1);

            // Session["Language"] is read on every request. If the session has expired, ToString
            // on null throws and the catch logs it. _languageType then stays Japanese and the
            // controls are not initialised.
            try
            {
                // get language
                _languageType = (LanguageType)Enum.Parse(typeof(LanguageType), Session["Language"].ToString());
                
                // On a postback the controls keep their state, so the click handlers read what the
                // user entered rather than reset values.
                if (!IsPostBack)
                {
                    SetResource();
                    InitializeControl();
                }
            }
            catch
            {
                // This catch takes no exception object, so the log records only the position
                // number, not the cause.
                Logger.Error(Logger.LogMode.Local, Logger.FormatDebugException, _fileName, (int)PositionNo.no2);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no3);
            }
        }
        #endregion

        #region SavePassButton_Click
        /// <summary>
        /// Save button click
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event arguments</param>
        protected void SavePassButton_Click(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugStart, _fileName, (int)PositionNo.no4);

            // [OPERATION LOG] CLICK THE SAVE BUTTON
            string operationTargetButton = ExternalResourceManager.GetString("SaveButton", _languageType);
            string operationTargetTab = ExternalResourceManager.GetString("SecurityTabThird", _languageType);
            // The operation log is written before the change is attempted, so it records the click
            // whether or not the change succeeds.
            Logger.Information(Logger.LogMode.Operation, Logger.FormatInformation, operationTargetButton, operationTargetTab);

            // The user name comes from the read-only box filled from Session["LoginUserID"] in
            // InitializeControl.
            string userName = UserNameTextbox.Text;
            string newPass = PassTextbox.Text;
            // An empty password, or one the confirm box does not repeat, is not sent.
            if (newPass.Length == 0 || newPass != ConfirmPassTextbox.Text)
            {
                MessageLabel.Text = ExternalResourceManager.GetString("ChangePasswordFaliedMsg", _languageType);
                Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no8);
                return;
            }
            // These reads sit outside the try. If either app setting key is absent, ToString on
            // null throws out of the handler: no message is shown and the end debug entry is not
            // written.
            string specifyUserName = ConfigurationManager.AppSettings["UserName"].ToString();
            string adminUserName = ConfigurationManager.AppSettings["AdminUserName"].ToString();
            
            try
            {
                uint resultPipe;
                // The pipe client is disposed as soon as the call returns, so the connection is
                // closed before the result is examined, even when it is an error.
                using (PipeClient pipeClient = new PipeClient())
                {
                    resultPipe = pipeClient.SendPasswordChange(userName, newPass, specifyUserName, adminUserName);
                }

                // Only 0 counts as success. Any other code is appended in parentheses; for
                // example, code 5 shows the contact-admin text followed by "(5)".
                if (resultPipe == 0)
                {
                    Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no5);
                    MessageLabel.Text = ExternalResourceManager.GetString("PasswordChangedMsg", _languageType);
                }
                else
                {
                    MessageLabel.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + String.Format("({0})", resultPipe.ToString());
                    // The operation log receives the same text the user sees, followed by this
                    // position number.
                    Logger.Error(Logger.LogMode.Operation, Logger.FormatDebugException, ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + String.Format("({0})", resultPipe.ToString()), (int)PositionNo.no6);
                }
            }
            catch (Exception ex)
            {
                // No code exists on this path, so the contact-admin message is shown without a
                // parenthesised number.
                MessageLabel.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
                Logger.Error(Logger.LogMode.Local, ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no7);
            }

            // This entry is not in a finally, so it is skipped when the reads above throw.
            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no8);
        }
        #endregion

        #region ResetPassButton_Click
        /// <summary>
        /// Reset button click
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event arguments</param>
        protected void ResetPassButton_Click(object sender, EventArgs e)
        {
            // Reset logs the click, then reruns InitializeControl: both password boxes are
            // emptied, any message is cleared and focus returns to the new password box.
            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugStart, _fileName, (int)PositionNo.no9);

            // [OPERATION LOG] CLICK THE RESET BUTTON
            string operationTargetButton = ExternalResourceManager.GetString("ResetButton", _languageType);
            string operationTargetTab = ExternalResourceManager.GetString("SecurityTabThird", _languageType);
            Logger.Information(Logger.LogMode.Operation, Logger.FormatInformation, operationTargetButton, operationTargetTab);

            InitializeControl();

            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no11);
        }
        #endregion

        #region SetResource
        /// <summary>
        /// Language setting
        /// </summary>
        private void SetResource()
        {
            // Runs only on the first request. The label and button texts then persist across
            // postbacks through view state.
            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugStart, _fileName, (int)PositionNo.no12);

            // "Password change"
            UserNameLabel.Text = ExternalResourceManager.GetString("ChangePasswordLabel", _languageType);

            // "New password"
            PassLabel.Text = ExternalResourceManager.GetString("NewAdminPasswordLabel", _languageType);

            // "Confirm new password"
            ConfirmPassLabel.Text = ExternalResourceManager.GetString("ConfirmNewAdminPasswordLabel", _languageType);

            // "Save"
            SavePassButton.Text = ExternalResourceManager.GetString("SaveButton", _languageType);

            // "Reset"
            ResetPassButton.Text = ExternalResourceManager.GetString("ResetButton", _languageType);

            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no13);
        }
        #endregion

        #region InitializeControl
        /// <summary>
        /// Setup Screen Display
        /// </summary>
        private void InitializeControl()
        {
            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugStart, _fileName, (int)PositionNo.no14);

            // Session["LoginUserID"] must be set. If it is null, ToString throws; Page_Load's
            // catch handles that, and a Reset click does not run then, since the master page
            // ends the response first.
            UserNameTextbox.ReadOnly = true;
            // MaxLength becomes the browser's maxlength attribute, limiting input to 20 characters
            // in the page.
            UserNameTextbox.MaxLength = 20;
            UserNameTextbox.Text = Session["LoginUserID"].ToString();

            // Password mode together with an empty value attribute keeps earlier input from being
            // written back into the field. The same applies to the confirm box below.
            PassTextbox.TextMode = TextBoxMode.Password;
            PassTextbox.MaxLength = 128;
            PassTextbox.Attributes.Add("value", String.Empty);

            ConfirmPassTextbox.TextMode = TextBoxMode.Password;
            ConfirmPassTextbox.MaxLength = 128;
            ConfirmPassTextbox.Attributes.Add("value", String.Empty);

            MessageLabel.Text = String.Empty;

            PassTextbox.Focus();

            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no15);
        }
        #endregion InitializeControl
    }
}
