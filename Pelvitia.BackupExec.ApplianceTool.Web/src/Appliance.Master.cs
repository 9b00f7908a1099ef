using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Pelvitia.BackupExec.ApplianceTool.Utilities;
namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    /// <summary>
    /// MasterPage Classs
    /// </summary>
    public class ApplianceMaster : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Language Kind
        /// </summary>
        private LanguageType _lang = LanguageType.en;

        #region Define

        /// <summary>
        /// This is File name for MasterPage class
        /// </summary>
        private const string FileName = "Appliance.Master.cs";

        /// <summary>
        /// URL for Timeout
        /// </summary>
        private const string UrlTimeout = "~/index.aspx?timeout=1";

        /// <summary>
        /// Starting kind for FBU.
        /// </summary>
        private const string StartingKindFBU = "0";

        /// <summary>
        /// Index of the update information menu item.
        /// </summary>
        private const int MenuUpdateInformation = 0;
        #endregion

        #region Controls

        /// <summary>
        /// Nested menu control
        /// </summary>
        protected Menu NestMenu;

        /// <summary>
        /// Nested content placeholder
        /// </summary>
        protected ContentPlaceHolder Nest3Content;
        #endregion

        /// <summary>
        /// Enumerated type of location number
        /// </summary>
        private enum PositionNo
        {
            /// <summary>
            /// Position number constant of Page_Load event
            /// </summary>
            Page_Load = 10,

            /// <summary>
            /// Position number constant of Page_Load event - Timeout
            /// </summary>
            Page_Load_Timeout = 11,

            /// <summary>
            /// Position number constant of Page_Load event - Not Timeout
            /// </summary>
            Page_Load_NotTimeout = 12,

            /// <summary>
            /// Position number constant of Page_Load event - Exception
            /// </summary>
            Page_Load_Exception = 13,

            /// <summary>
            /// Position number constant of SetResource method
            /// </summary>
            SetResource = 20,
        }

        #region Events
        /// <summary>
        ///  The event handler is called on loading of a page. 
        /// </summary>
        /// <param name="sender">This parameter is not used.</param>
        /// <param name="e">This parameter is not used</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Each log line carries a PositionNo value, so the start and end entries for this
            // handler can be matched in the log file by the number 10.
            Logger.Debug(Logger.LogMode.LogFile, Logger.FormatDebugStart, FileName, ((int)PositionNo.Page_Load).ToString());

            try
            {
                // Timeout the session 
                if (Session["LoginUserID"] == null)
                {
                    // A missing LoginUserID is treated as an expired or absent login session. The
                    // check runs on every page that uses this master.
                    Logger.Debug(Logger.LogMode.LogFile, Logger.FormatDebugProcess, FileName, ((int)PositionNo.Page_Load_Timeout).ToString());
                    // Passing true ends the request by aborting the thread. The abort passes
                    // through the catch below, and the finally block still writes the end entry.
                    Response.Redirect(UrlTimeout, true);
                }
                else
                {
                    Logger.Debug(Logger.LogMode.LogFile, Logger.FormatDebugProcess, FileName, ((int)PositionNo.Page_Load_NotTimeout).ToString());

                    // Session["Language"] must hold the name of a LanguageType member. If it is
                    // null, Enum.Parse is never reached and a NullReferenceException is thrown. An
                    // unknown name throws ArgumentException. In both cases the exception is
                    // logged, the menu keeps its markup text, and _lang stays en.
                    _lang = (LanguageType)Enum.Parse(typeof(LanguageType), Session["Language"].ToString());
                    // This must run after _lang is set, because it reads _lang to choose the text.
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
                // Output exceptional error to an operation log
                Logger.Error(Logger.LogMode.LogFile, ex, Logger.FormatDebugException, FileName, ((int)PositionNo.Page_Load_Exception).ToString());
            }
            finally
            {
                Logger.Debug(Logger.LogMode.LogFile, Logger.FormatDebugEnd, FileName, ((int)PositionNo.Page_Load).ToString());
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sets the language resource text of the menu.
        /// </summary>
        protected void SetResource()
        {
            Logger.Debug(Logger.LogMode.LogFile, Logger.FormatDebugStart, FileName, ((int)PositionNo.SetResource).ToString());

            // The menu must have at least one item, because index MenuUpdateInformation (0) is
            // read without a bounds check.
            NestMenu.Items[MenuUpdateInformation].Text = ExternalResourceManager.GetString("UpdateInformationTabThird", _lang);

            Logger.Debug(Logger.LogMode.LogFile, Logger.FormatDebugEnd, FileName, ((int)PositionNo.SetResource).ToString());
        }
        #endregion
    }
}
