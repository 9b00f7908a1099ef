using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Pelvitia.BackupExec.ApplianceTool.Utilities;

namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    /// <summary>
    /// Inherits from Web.UI.Page
    /// redirects to the sign-in page
    /// </summary>
    public class FormDefault : System.Web.UI.Page
    {
        /// <summary>
        /// a number of display location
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
            /// no15
            /// </summary>
            no15 = 15,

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
            no32 = 32
        }

        /// <summary>
        /// file name
        /// </summary>
        private const string FileName = "index.aspx.cs";

        /// <summary>
        /// timeout url
        /// </summary>
        private const string UrlTimeout = "~/best_login.aspx?timeout=1";

        /// <summary>
        /// login url
        /// </summary>
        private const string UrlLogin = "~/best_login.aspx";

        /// <summary>
        /// timeout param key
        /// </summary>
        private const string UrlParamTimeout = "timeout";

        /// <summary>
        /// timeout value
        /// </summary>
        private const string ValueTimeout = "1";

        /// <summary>
        /// startpage param key
        /// </summary>
        private const string UrlParamStartpage = "startpage";

        /// <summary>
        /// startpage value FBU
        /// </summary>
        private const string StartingKindFBU = "0";

        /// <summary>
        /// startpage value WUI
        /// </summary>
        private const string StartingKindWUI = "1";

        /// <summary>
        /// page head
        /// </summary>
        protected HtmlHead Head1;

        /// <summary>
        /// page form
        /// </summary>
        protected HtmlForm form1;

        /// <summary>
        /// message label
        /// </summary>
        protected Label messageLabel;

        /// <summary>
        /// Page load process
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event arguments</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Page_Load writes start and end debug entries around its work. The catch logs any
            // exception and swallows it, so a failure here leaves the plain page on screen instead
            // of an error page.
            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugStart, FileName, (int)PositionNo.no10);

            try
            {
                // Redirects happen only on the first request. A postback to this page does no
                // redirect and just renders the form.
                if (!IsPostBack)
                {
                    Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugProcess, FileName, (int)PositionNo.no11);
                    InitialSetting();
                }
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

        #region InitialSetting
        /// <summary>
        /// Login screen and display the set up.
        /// </summary>
        protected void InitialSetting()
        {
            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugStart, FileName, (int)PositionNo.no21);

            // Session["Language"] is stored before any branch returns, so every path, the
            // startpage=0 one included, sets it. Later pages parse this value: FormAlert uses
            // int.Parse and the others use Enum.Parse, so only a numeric setting parses on all of
            // them.
            try
            {
                // set language value
                Session["Language"] = System.Configuration.ConfigurationManager.AppSettings["Language"];
                
				// starting page setting
                string startPageQueryString = Page.Request.QueryString.Get(UrlParamStartpage);
                // string.Compare treats a missing (null) parameter as unequal, so only an exact
                // "0" takes this branch. It overrides both the StartingKind app setting and any
                // timeout parameter: "?startpage=0&timeout=1" goes to the plain login URL.
                if (string.Compare(startPageQueryString, StartingKindFBU) == 0)
                {
                    Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugProcess, FileName, (int)PositionNo.no22);
                    Session["StartingKind"] = StartingKindFBU;
                    // Passing false avoids the ThreadAbortException that ending the response would
                    // raise, which the catch below would log as an error. Because the page keeps
                    // running, the return is what stops StartingKind from being overwritten and a
                    // second redirect from being issued.
                    Response.Redirect(UrlLogin, false);
                    return;
                }

                Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugProcess, FileName, (int)PositionNo.no23);
                // A missing key (null) or any value other than "0" selects WUI, so WUI is the
                // default.
                string startPageAppSettings = System.Configuration.ConfigurationManager.AppSettings["StartingKind"];
                if (string.Compare(startPageAppSettings, StartingKindFBU) == 0)
                {
                    Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugProcess, FileName, (int)PositionNo.no24);
                    Session["StartingKind"] = StartingKindFBU;
                }
                else
                {
                    Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugProcess, FileName, (int)PositionNo.no25);
                    Session["StartingKind"] = StartingKindWUI;
                }

                string timeoutQueryString = Page.Request.QueryString.Get(UrlParamTimeout);
                // Only an exact "1" forwards the timeout flag, so the sign-in page can note the
                // expired session. Other values, or no parameter, go to the plain login URL.
                if (string.Compare(timeoutQueryString, ValueTimeout) == 0)
                {
                    Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugProcess, FileName, (int)PositionNo.no26);
                    Response.Redirect(UrlTimeout, false);
                }
                else
                {
                    Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugProcess, FileName, (int)PositionNo.no27);
                    Response.Redirect(UrlLogin, false);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Local, ex, Logger.FormatDebugException, FileName, (int)PositionNo.no28);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugEnd, FileName, (int)PositionNo.no29);
            }
        }
        #endregion InitialSetting

    }
}
