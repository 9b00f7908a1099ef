/*
 * Prepares application-wide services once at startup: the language resource file is loaded into
 * ExternalResourceManager, then Logger receives simple and detail log locations, a size setting, a
 * history count and the Debug level, all read from appSettings. The other application and session
 * handlers are empty.
 */
using System;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Pelvitia.BackupExec.ApplianceTool.Utilities;

namespace ApplianceWeb
{
    public class Global : System.Web.HttpApplication
    {

        void Application_Start(object sender, EventArgs e)
        {
            try
            {
                // Load the language resource file at the time of starting of the application.
                ExternalResourceManager.LoadResources(HttpRuntime.AppDomainAppPath + ConfigurationManager.AppSettings["LanguageXmlFile"].ToString());
               
                // Load the log file setting at the time of starting of the application.
                string simpleLogPath = HttpRuntime.AppDomainAppPath + ConfigurationManager.AppSettings["SimpleLogPath"].ToString();
                // Each path is joined to the application root by plain concatenation, so the
                // settings are relative; for example root C:\app\ plus Log\detail.log gives
                // directory C:\app\Log and file name detail.log.
                string detailLogPath = HttpRuntime.AppDomainAppPath + ConfigurationManager.AppSettings["DetailLogPath"].ToString();

                // Int32.Parse throws on a missing or non-numeric size or history setting, and the
                // catch below ends startup quietly.
                Logger.InitalizeLogSetting(
                    Path.GetDirectoryName(simpleLogPath),
                    Path.GetFileName(simpleLogPath),
                    Path.GetDirectoryName(detailLogPath),
                    Path.GetFileName(detailLogPath),
                    Int32.Parse(ConfigurationManager.AppSettings["LogFilsSize"]),
                    LogLevel.Debug,
                    Int32.Parse(ConfigurationManager.AppSettings["LogHistoryNumber"]));
            }
            catch (Exception)
            {
            }
        }

        void Application_End(object sender, EventArgs e)
        {
        }

        void Application_Error(object sender, EventArgs e)
        {
        }

        void Session_Start(object sender, EventArgs e)
        {

        }

        void Session_End(object sender, EventArgs e)
        {

        }
    }
}
