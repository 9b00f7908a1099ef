/*
 * Lets a user choose the simple or the detailed log and view it in the page. Page_Load reads the
 * language from the session on every request and, only on the first one, labels the log-type list
 * and the button. displayButton_Click turns the selected list value into a file path from Logger's
 * folders and file names. It then shows either the whole file, a not-found message or an error
 * message in divTextLog. _lang is the state shared by both handlers; Page_Load sets it before the
 * click handler runs on the same postback.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using Pelvitia.BackupExec.ApplianceTool.Utilities;

namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    public partial class FormLog : System.Web.UI.Page
    {
        //Debug phương thức (debug_processing)
        private const string FileName = "best_log.aspx.cs";
        /// <summary>
        /// Stays Japanese for the request when the session value cannot be parsed, so the labels
        /// and messages then come out in Japanese.
        /// </summary>
        private LanguageType _lang = LanguageType.Japanese;
        //Log type
        const int SimpleLog = 0;
        const int DetailLog = 1;

        /// <summary>
        /// Numbers passed to Logger to mark the point reached; members without a value count up
        /// from the one before, so no13 is 13 and no35 is 35.
        /// </summary>
        private enum PositionNo
        {
            no10 = 10,
            no11,
            no12,
            no13,
            no14,
            no15,
            no20 = 20,
            no21,
            no22,
            no23,
            no24,
            no25,
            no30 = 30,
            no31,
            no32,
            no33,
            no34,
            no35,
            no36,
            no37
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugStart, FileName, (int)PositionNo.no10);
            
            try
            {
                // Unlike the DNS page, this accepts either an enum name or its numeric value; a
                // missing session value throws and is only logged.
                _lang = ((LanguageType)Enum.Parse(typeof(LanguageType), Session["Language"].ToString()));

                if (!this.IsPostBack)
                {
                    Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugProcess, FileName, (int)PositionNo.no11);
                    SetResource();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.DebugOnly, ex, Logger.FormatDebugException, FileName, (int)PositionNo.no12);
            }
            finally 
            {
                Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugEnd, FileName, (int)PositionNo.no13);
            }
        }
        
        protected void SetResource()
        {
            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugStart, FileName, (int)PositionNo.no20);

            // Each item is selected in turn so its text can be set through SelectedItem; the list
            // is then returned to SimpleLog, making the simple log the default choice.
            logType.SelectedIndex = SimpleLog;
            logType.SelectedItem.Text = ExternalResourceManager.GetString("SimpleLogCombobox", _lang);
            logType.SelectedIndex = DetailLog;
            logType.SelectedItem.Text = ExternalResourceManager.GetString("DetailLogCombobox", _lang);
            logType.SelectedIndex = SimpleLog;
            displayButton.Text = ExternalResourceManager.GetString("DisplayAndUpdateButton", _lang);
            
            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugEnd, FileName, (int)PositionNo.no21);
        }
        
        protected void displayButton_Click(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugStart, FileName, (int)PositionNo.no30);

            try
            {
                string buttonText = ExternalResourceManager.GetString("DisplayAndUpdateButton", _lang);
                string tabName = ExternalResourceManager.GetString("LogTabSecond", _lang);
                // Each click writes the button and tab names to the console log, which records
                // which action the user took.
                Logger.Information(Logger.LogMode.DebugAndConsole, Logger.FormatInformation, buttonText, tabName);
                
                // Any selected value other than "0", not only "1", leads to the detailed log path
                // below.
                string logPath = string.Empty;
                //For Simple & Detail if else
                if (string.Compare(logType.SelectedItem.Value, SimpleLog.ToString()) == 0)
                {
                    Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugProcess, FileName, (int)PositionNo.no31);
                    logPath = Path.Combine(Logger.LogSimpleRootFolder, Logger.LogSimpleFileName);
                }
                else
                {
                    Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugProcess, FileName, (int)PositionNo.no32);
                    logPath = Path.Combine(Logger.LogDetailRootFolder, Logger.LogDetailFileName);
                }
                
                // File.Exists also returns false when the path cannot be accessed, so that case
                // shows the not-found message too.
                if (!File.Exists(logPath))
                {
                    Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugProcess, FileName, (int)PositionNo.no33);
                    // InnerText encodes the resource text, so it is shown literally and not as
                    // markup.
                    divTextLog.InnerText = ExternalResourceManager.GetString("LogFileNotFoundMsg", _lang);
                }
                else
                {
                    Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugProcess, FileName, (int)PositionNo.no34);
                    // The file is read whole into memory, then HTML-encoded inside a pre block so
                    // markup characters in the log show as plain text and its line breaks are
                    // kept.
                    string logSource = string.Empty;
                    // The log file is read as Shift_JIS, so it must be written in that encoding or
                    // its non-ASCII text will come out garbled.
                    using (StreamReader streamReader = new StreamReader(logPath, Encoding.GetEncoding("Shift_JIS")))
                    {
                        logSource = streamReader.ReadToEnd();
                    }

                    //Hiển thị nội dung log file
                    divTextLog.InnerHtml = "<pre>" + HttpUtility.HtmlEncode(logSource) + "</pre>";
                }
            }
            catch (Exception ex)
            {
                // A read failure is logged and shown in place of what divTextLog showed before.
                divTextLog.InnerText = ExternalResourceManager.GetString("ErrorContactAdminMsg", _lang);
                Logger.Error(Logger.LogMode.DebugOnly, ex, Logger.FormatDebugException, FileName, (int)PositionNo.no35);
            }
            finally 
            {
                Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugEnd, FileName, (int)PositionNo.no36);
            }
        }
    }
}
