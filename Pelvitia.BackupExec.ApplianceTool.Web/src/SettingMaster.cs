using System;
using System.Configuration;
using System.Text;
using System.Diagnostics;
using System.Security.Principal;
using System.Web.UI.WebControls;

using Pelvitia.BackupExec.ApplianceTool.Utilities;

namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    /// <summary>
    /// Inherits from Web.UI.MasterPage
    /// Setting and create menu
    /// </summary>
    public class SettingMaster : System.Web.UI.MasterPage
    {
        /// <summary>
        /// a number of display location
        /// </summary>
        private enum PositionNo
        {
            /// <summary>
            /// Page_Load 
            /// </summary>
            Page_Load = 10,

            /// <summary>
            /// Page_Load_Timeout 
            /// </summary>
            Page_Load_Timeout = 11,

            /// <summary>
            /// Page_Load_NotTimeout 
            /// </summary>
            Page_Load_NotTimeout = 12,

            /// <summary>
            /// Page_Load_Exception  
            /// </summary>
            Page_Load_Exception = 13,

            /// <summary>
            /// SetResource  
            /// </summary>
            SetResource = 20,

            /// <summary>
            /// SetMenu  
            /// </summary>
            SetMenu = 30,

            /// <summary>
            /// SetMenu_Fbu  
            /// </summary>
            SetMenu_Fbu = 31
        }

        /// <summary>
        /// file name
        /// </summary>
        private const string FileName = "Setting.Master.cs";

        /// <summary>
        /// startpage value FBU
        /// </summary>
        private const string StartingKindFBU = "0";

        /// <summary>
        /// password url
        /// </summary>
        private const string UrlPass = "~/best_pass.aspx";

        /// <summary>
        /// timeout url
        /// </summary>
        private const string UrlTimeout = "~/index.aspx?timeout=1";

        // Number of menu

        /// <summary>
        /// Appliance Reconfiguration tab
        /// </summary>
        private const int MenuApplianceReconfiguration = 0;

        /// <summary>
        /// menu bar
        /// </summary>
        protected Menu NestMenu;

        /// <summary>
        /// content area
        /// </summary>
        protected ContentPlaceHolder Nest2Content;

        /// <summary>
        /// Language setting
        /// </summary>
        private LanguageType _lang = LanguageType.Japanese;

        /// <summary>
        /// Page Load process
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event arguments</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugStart, FileName, (int)PositionNo.Page_Load);

            try
            {
                // A missing LoginUserID means the session has expired or no one has signed in.
                // index.aspx forwards timeout=1 to the sign-in page.
                if (Session["LoginUserID"] == null)
                {
                    Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugProcess, FileName, (int)PositionNo.Page_Load_Timeout);
                    // Passing true ends the response with a ThreadAbortException. The first catch
                    // below passes it on, so the else branch and the page's handlers never run.
                    Response.Redirect(UrlTimeout, true);
                }
                else
                {
                    Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugProcess, FileName, (int)PositionNo.Page_Load_NotTimeout);
                    // Enum.Parse accepts either the name or the numeric form of the language.
                    _lang = (LanguageType)Enum.Parse(typeof(LanguageType), Session["Language"].ToString());

                    SetResource();
                    // SetResource and SetMenu run on every request, postbacks included. Both
                    // depend on the session values checked above.
                    SetMenu();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Response.End's abort is passed on, so the page's handlers do not run after it.
                throw;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.Local, ex, Logger.FormatDebugException, FileName, (int)PositionNo.Page_Load_Exception);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugEnd, FileName, (int)PositionNo.Page_Load);
            }
        }

        #region SetResource
        /// <summary>
        /// Language setting
        /// </summary>
        private void SetResource()
        {
            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugStart, FileName, (int)PositionNo.SetResource);

            // The menu must define item 0 in its markup. Otherwise the index throws and Page_Load
            // logs it, leaving the menu untouched.
            NestMenu.Items[MenuApplianceReconfiguration].Text = ExternalResourceManager.GetString("ApplianceReconfigurationTabSecond", _lang);

            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugEnd, FileName, (int)PositionNo.SetResource);
        }
        #endregion SetResource

        #region SetMenu
        /// <summary>
        /// Create strings and tooltip menu bar
        /// </summary>
        private void SetMenu()
        {
            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugStart, FileName, (int)PositionNo.SetMenu);

            // StartingKind is set by FormDefault. If the session holds none, ToString throws and
            // the menu keeps the URLs from its markup. Only FBU changes the link; for any other
            // value the markup's NavigateUrl stays.
            string startingKind = Session["StartingKind"].ToString();

            // appliance Reconfiguration tab
            if (string.Compare(startingKind, StartingKindFBU) == 0)
            {
                Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugProcess, FileName, (int)PositionNo.SetMenu_Fbu);

                // ~\best_pass.aspx
                NestMenu.Items[MenuApplianceReconfiguration].NavigateUrl = UrlPass;
            }

            Logger.Debug(Logger.LogMode.Local, Logger.FormatDebugEnd, FileName, (int)PositionNo.SetMenu);
        }
        #endregion SetMenu


    }

}
