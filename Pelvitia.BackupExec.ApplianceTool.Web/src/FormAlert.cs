using System;
using System.Configuration;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Pelvitia.BackupExec.ApplianceTool.Utilities;

namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    /// <summary>
    /// Inherits from Web.UI.Page
    /// Display Alert settings
    /// </summary>
    public class FormAlert : System.Web.UI.Page
    {
        /// <summary>
        /// Position numbers written to the debug log to mark where in this file an entry came from.
        /// </summary>
        private enum PositionNo
        {
            /// <summary>
            /// no10
            /// </summary>
            no10 = 10,

            /// <summary>
            /// no11
            /// </summary>
            no11 = 11,

            /// <summary>
            /// no12
            /// </summary>
            no12 = 12,

            /// <summary>
            /// no13
            /// </summary>
            no13 = 13,

            /// <summary>
            /// no14
            /// </summary>
            no14 = 14,

            /// <summary>
            /// no20
            /// </summary>
            no20 = 20,

            /// <summary>
            /// no21
            /// </summary>
            no21 = 21,

            /// <summary>
            /// no22
            /// </summary>
            no22 = 22,

            /// <summary>
            /// no23
            /// </summary>
            no23 = 23,

            /// <summary>
            /// no24
            /// </summary>
            no24 = 24,

            /// <summary>
            /// no25
            /// </summary>
            no25 = 25,

            /// <summary>
            /// no26
            /// </summary>
            no26 = 26,

            /// <summary>
            /// no27
            /// </summary>
            no27 = 27,

            /// <summary>
            /// no28
            /// </summary>
            no28 = 28,

            /// <summary>
            /// no29
            /// </summary>
            no29 = 29,

            /// <summary>
            /// no30
            /// </summary>
            no30 = 30,

            /// <summary>
            /// no31
            /// </summary>
            no31 = 31,

            /// <summary>
            /// no32
            /// </summary>
            no32 = 32,

            /// <summary>
            /// no33
            /// </summary>
            no33 = 33
        }

        /// <summary>
        /// File name
        /// </summary>
        private const string FileName = "best_alert.aspx.cs";

        /// <summary>
        /// BatchFileNotFoundMessage
        /// </summary>
        private const string BatchFileNotFoundMsg = "batch file not found";

        /// <summary>
        /// AlertFileNotFoundMessage
        /// </summary>
        private const string AlertFileNotFoundMsg = "Alert msg file not found";

        /// <summary>
        /// BatchDir
        /// </summary>
        private const string BatchDir = "Bat";

        /// <summary>
        /// ResultOK_0
        /// </summary>
        private const int ResultOK_0 = 0;

        /// <summary>
        /// alert label
        /// </summary>
        protected Label alertLabel;

        /// <summary>
        /// normal state radio button
        /// </summary>
        protected RadioButton normalButton;

        /// <summary>
        /// error state radio button
        /// </summary>
        protected RadioButton errorButton;

        /// <summary>
        /// manual link
        /// </summary>
        protected LinkButton linkButton;

        /// <summary>
        /// manual image
        /// </summary>
        protected Image imageManual;

        /// <summary>
        /// alert text area
        /// </summary>
        protected HtmlGenericControl divTextInfo;

        /// <summary>
        /// Language
        /// </summary>
        private LanguageType _lang = LanguageType.Japanese;

        /// <summary>
        /// Page Load process
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event arguments</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugStart, FileName, (int)PositionNo.no10);

            try
            {
                // Here the language must be the numeric form, because int.Parse rejects a name. A
                // parse failure skips SetAlertInfo in the same try, leaving both radio buttons as
                // in the markup and the text area unfilled.
                _lang = (LanguageType)int.Parse(Session["Language"].ToString());

                // The texts are set only on the first request and are kept in view state after
                // that.
                if (!IsPostBack)
                {
                    Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugProcess, FileName, (int)PositionNo.no11);
                    SetResource();
                }

                // Runs on every request, postbacks included, so the state and message are re-read
                // from the service and file each time.
                SetAlertInfo();
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Local, ex, Logger.FormatDebugException, FileName, (int)PositionNo.no12);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugEnd, FileName, (int)PositionNo.no13);
            }
        }

        #region SetAlertInfo
        /// <summary>
        /// Set Alert information to screen
        /// </summary>
        private void SetAlertInfo()
        {
            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugStart, FileName, (int)PositionNo.no21);

            // get the alert state from the service through the pipe
            uint alertFlgResult;
            // The client is disposed right after the query. Only the returned code is used after
            // this block.
            using (PipeClient pipeClient = new PipeClient())
            {
                alertFlgResult = pipeClient.SendAlert();
            }
            
            // Only 0 means normal. Any non-zero code selects the error state.
            if (alertFlgResult == ResultOK_0)
            {
                Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugProcess, FileName, (int)PositionNo.no24);
                normalButton.Checked = true;
                errorButton.Checked = false;
            }
            else
            {
                Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugProcess, FileName, (int)PositionNo.no25);
                errorButton.Checked = true;
                normalButton.Checked = false;
            }

            // The path is relative to the application root. If MsgAlert is not configured,
            // Path.Combine throws; Page_Load logs that, and the radio state above has already been
            // set.
            // read the alert message file
            string alertFile = Path.Combine(HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["MsgAlert"]);
            // A missing file is logged at debug level only. The page still shows the state, and
            // the text area keeps its markup content.
            if (File.Exists(alertFile) == false)
            {
                Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugProcess, FileName, (int)PositionNo.no26);
                Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugException, FileName, AlertFileNotFoundMsg);
            }
            else
            {
                Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugProcess, FileName, (int)PositionNo.no27);

                // The whole file is read in one call and wrapped in pre so its line breaks and
                // spacing display as stored.
                string readDetail = String.Empty;
                // The file is decoded as Shift_JIS. A file saved in another encoding will show
                // garbled characters.
                using (StreamReader sr = new StreamReader(alertFile, Encoding.GetEncoding("Shift_JIS")))
                {
                    readDetail = sr.ReadToEnd();
                }

                // show to Web-UI
                divTextInfo.InnerHtml = "<pre>" + readDetail + "</pre>";
            }

            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugEnd, FileName, (int)PositionNo.no28);
        }
        #endregion SetAlertInfo

        #region SetResource
        /// <summary>
        /// Language setting
        /// </summary>
        protected void SetResource()
        {
            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugStart, FileName, (int)PositionNo.no30);

            // Resource keys must exist for the current language.
            alertLabel.Text = ExternalResourceManager.GetString("AlertsTabThird", _lang);
            normalButton.Text = ExternalResourceManager.GetString("NormalRadiobutton", _lang);
            errorButton.Text = ExternalResourceManager.GetString("ErrorRadiobutton", _lang);

            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugEnd, FileName, (int)PositionNo.no31);

        }
        #endregion SetResource
    }
}
