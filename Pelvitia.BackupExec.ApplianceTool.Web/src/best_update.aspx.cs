using System;
using System.Web;
using System.Configuration;
using System.IO;

using ULT = Pelvitia.BackupExec.ApplianceTool.Utilities;
namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    /// <summary>
    /// FormUpdate shows the update-information page, loading localized HTML that is chosen by the
    /// session language.
    /// </summary>
    public class FormUpdate : System.Web.UI.Page
    {
        /// <summary>
        /// Filename
        /// </summary>
        private const string Filename = "best_update.aspx.cs";

        /// <summary>
        /// This container receives the extracted body HTML from the update file.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl divTextInfo;

        /// <summary>
        /// PositionNo is an internal enum.
        /// </summary>
        private enum PositionNo
        {
            /// <summary>
            /// Position No (Page_Load method)
            /// </summary>
            Page_Load = 1000,

            /// <summary>
            /// no PostBack
            /// </summary>
            NoPostBack = 1001,

            /// <summary>
            /// Position No (Page_Load method Exception)
            /// </summary>
            Page_Load_Exception = 1002,

            /// <summary>
            /// Position No (Set update information ok)
            /// </summary>
            SetUpdateInfo = 1010,
        }


        /// <summary>
        /// Page_Load method description 
        /// </summary>
        /// <param name="sender"> sender </param>
        /// <param name="e">EventArgs e</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugStart, Filename, (int)PositionNo.Page_Load);
            // Failures in SetUpdateInfo, such as a missing session language or a missing file, are
            // only logged, and the div keeps its markup content.
            try
            {
                // During the case of 'NoPostBack'
                if (!IsPostBack)
                {
                    ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugProcess, Filename, (int)PositionNo.NoPostBack);
                    // The content is loaded only on the first request and kept in view state
                    // across postbacks.
                    this.SetUpdateInfo();
                }
            }
            catch (Exception ex)
            {
                ULT.Logger.Error(ULT.Logger.LogMode.Full, ex, ULT.Logger.FormatDebugException, Filename, (int)PositionNo.Page_Load_Exception);
            }
            finally
            {
                ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugEnd, Filename, (int)PositionNo.Page_Load);
            }
        }

        /// <summary>
        /// SetUpdateInfo method description 
        /// </summary>
        private void SetUpdateInfo()
        {
            ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugStart, Filename, (int)PositionNo.SetUpdateInfo);

            // This starts empty and is always set by one of the two branches below.
            string UpdatePath = string.Empty;

            // Get language type
            ULT.LanguageType language = (ULT.LanguageType)Enum.Parse(typeof(ULT.LanguageType),Session["Language"].ToString());

            // Check language system
            if (ULT.LanguageType.Japanese == language)
            {
                // The app settings ExtUpdateJp and ExtUpdateEn give paths relative to the
                // application root. Path.Combine returns the setting unchanged if it is an
                // absolute path.
                UpdatePath = Path.Combine(HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["ExtUpdateJp"]);
            }
            else
            {
                // Every language other than Japanese falls back to the English file.
                UpdatePath = Path.Combine(HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["ExtUpdateEn"]);
            }

            // Only the body part of the HTML file is used, so the page can embed it inside its own
            // layout.
            string Htmldata = ULT.StringFormatter.ExtractBodyData(UpdatePath);
            
            // The extracted markup is written as HTML, not text, so its tags render.
            divTextInfo.InnerHtml = Htmldata;
            
            ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugEnd, Filename, (int)PositionNo.SetUpdateInfo);
        }
    }
}
