using System;
using System.Web;
using System.Configuration;
using ULT = Pelvitia.BackupExec.ApplianceTool.Utilities;

namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    /// <summary>
    /// FormDateTime is a class that date and time configuration screen from appliance tool.
    /// </summary>
    public class FormDateTime : System.Web.UI.Page
    {
        /// <summary>
        /// Type of language.
        /// (0)English
        /// (1)Japanese
        /// </summary>
        private ULT.LanguageType _languageType = ULT.LanguageType.Japanese;

        /// <summary>
        /// Filename
        /// </summary>
        private const string Filename = "best.datetime.aspx.cs";

        /// <summary>
        /// Name of time zone containing in property of TimeZoneInfo
        /// </summary>
        private const string TimeZoneListName = "DisplayName";

        /// <summary>
        /// Id of time zone containing in property of TimeZoneInfo
        /// </summary>
        private const string TimeZoneListId = "Id";

        /// <summary>
        /// Syle name of display mode for calendar
        /// </summary>
        private const string StyleDisplayName = "Display";

        /// <summary>
        /// Display mode value
        /// </summary>
        private const string SetDisplayModeBlock = "block";

        /// <summary>
        /// Display mode canceled value
        /// </summary>
        private const string SetDisplayModeNone = "none";

        /// <summary>
        /// Control fields are bound to the server controls of the same ID in the markup, so
        /// renaming one means renaming the control as well.
        /// </summary>
        protected System.Web.UI.WebControls.Label TimeSynchronizationLabel;
        protected System.Web.UI.WebControls.RadioButtonList NTPRadioButton;
        protected System.Web.UI.WebControls.Label NTPServerLabel;
        protected System.Web.UI.WebControls.TextBox txtNTPServer;
        protected System.Web.UI.WebControls.LinkButton LinkButton2;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.Label DateTimeLabel;
        protected System.Web.UI.WebControls.TextBox txtDate;
        protected System.Web.UI.WebControls.ImageButton imgbtnCalendar;
        protected System.Web.UI.WebControls.TextBox txtTime;
        protected System.Web.UI.WebControls.Calendar Calendar;
        protected System.Web.UI.WebControls.Label TimeZoneLabel;
        protected System.Web.UI.WebControls.DropDownList DropDownTimeZoneList;
        protected System.Web.UI.WebControls.Button SaveButton;
        protected System.Web.UI.WebControls.Button ResetButton;
        protected System.Web.UI.WebControls.Label Message;

        /// <summary>
        /// PositionNo is an internal enum
        /// </summary>
        private enum PositionNo
        {
            /// <summary>
            /// Position No (SetResource method)
            /// </summary>
            SetResource = 1000,

            /// <summary>
            /// Position No (Page_Load method)
            /// </summary>
            Page_Load = 1010,

            /// <summary>
            /// no PostBack
            /// </summary>
            NoPostBack = 1011,

            /// <summary>
            /// Position No (Page_Load method Exception)
            /// </summary>
            Page_Load_Exception = 1012,

            /// <summary>
            /// Position No (Save_Click method)
            /// </summary>
            Save_Click = 1020,

            /// <summary>
            /// Position No (Save_Click method Success)
            /// </summary>
            Save_Click_Success = 1021,

            /// <summary>
            /// Position No (Save_Click method Failure)
            /// </summary>
            Save_Click_Failure = 1022,

            /// <summary>
            /// Position No (Save_Click method Exception)
            /// </summary>
            Save_Click_Exception = 1023,

            /// <summary>
            /// Position No (Reset_Click method)
            /// </summary>
            Reset_Click = 1030,

            /// <summary>
            /// Position No (SelectionDate method)
            /// </summary>
            SelectionDate = 1040,

            /// <summary>
            /// Position No (SetDateTimeParameter method)
            /// </summary>
            SetDateTimeParameter = 1050,
        }

        /// <summary>
        /// Set resource for labels and buttons.
        /// </summary>
        protected void SetResource()
        {
            // PositionNo values appear in the log next to Filename, so a log line shows which
            // method and which step wrote it.
            ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugStart, Filename, (int)PositionNo.SetResource);
            // Time synchronization
            TimeSynchronizationLabel.Text = ULT.ExternalResourceManager.GetString("TimeSynchronizationLabel", _languageType);
            // Server Name and IP Address
            NTPServerLabel.Text = ULT.ExternalResourceManager.GetString("ServerNameAndIPAddressLabel", _languageType);
            // Date and time
            DateTimeLabel.Text = ULT.ExternalResourceManager.GetString("DateAndTimeLabel", _languageType);
            // Time Zone
            TimeZoneLabel.Text = ULT.ExternalResourceManager.GetString("TimeZoneLabel", _languageType);
            // Please select a NTP server
            NTPRadioButton.Items.FindByValue("0").Text = ULT.ExternalResourceManager.GetString("NTPRadiobutton", _languageType);
            // None
            NTPRadioButton.Items.FindByValue("1").Text = ULT.ExternalResourceManager.GetString("NoneRadiobutton", _languageType);
            // Save button
            SaveButton.Text = ULT.ExternalResourceManager.GetString("SaveButton", _languageType);
            // Reset button
            ResetButton.Text = ULT.ExternalResourceManager.GetString("ResetButton", _languageType);
            //Assigns values to the drop-down list from TimeZoneList
            DropDownTimeZoneList.DataSource = TimeZoneInfo.GetSystemTimeZones();
            // Item text is TimeZoneInfo.DisplayName and item value is TimeZoneInfo.Id.
            // SetDateTimeParameter selects by value, so the stored time zone must be an Id from
            // this list.
            DropDownTimeZoneList.DataTextField = TimeZoneListName;
            DropDownTimeZoneList.DataValueField = TimeZoneListId;
            // The list is bound only on the first request. On postbacks the items come back from
            // view state.
            DropDownTimeZoneList.DataBind();
            ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugEnd, Filename, (int)PositionNo.SetResource);
        }

        /// <summary>
        /// Page_Load for screen processing Date and Time Setting.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugStart, Filename, (int)PositionNo.Page_Load);
            // The catch below logs every failure and shows the admin-contact message, so a
            // missing or non-numeric Session["Language"] does not pass for an empty setting.
            try
            {
                // Language Type
                _languageType = (ULT.LanguageType)Int32.Parse(Session["Language"].ToString());
                // During the case of 'NoPostBack'
                if (!IsPostBack)
                {
                    // On the first request the order matters: SetResource must fill the radio item
                    // texts before SetDateTimeParameter finds those items by text.
                    ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugProcess, Filename, (int)PositionNo.NoPostBack);
                    // Set resource
                    SetResource();
                    // Call the function
                    this.SetDateTimeParameter();
                    // focus cursor to NTP server TextBox
                    txtNTPServer.Focus();
                }
                // Display buttonDate - Calendar control
                else
                {
                    // On a postback the calendar starts visible. The Save, Reset and
                    // date-selection handlers, which run after Page_Load, hide it again.
                    Calendar.Style[StyleDisplayName] = SetDisplayModeBlock;
                }
            }
            catch (Exception ex)
            {
                ULT.Logger.Error(ULT.Logger.LogMode.Full, ex, ULT.Logger.FormatDebugException, Filename, (int)PositionNo.Page_Load_Exception);
                Message.Text = ULT.ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
            }
            finally
            {
                ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugEnd, Filename, (int)PositionNo.Page_Load);
            }
        }

        /// <summary>
        /// Button process Save
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        protected void Save_Click(object sender, EventArgs e)
        {
            ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugStart, Filename, (int)PositionNo.Save_Click);
            // Hide the calendar.
            if (Calendar.Style[StyleDisplayName] == SetDisplayModeBlock)
            {
                // The calendar is hidden before the try, so it closes even when the save fails.
                Calendar.Style[StyleDisplayName] = SetDisplayModeNone;
            }
            try
            {
                string processingSysName = ULT.ExternalResourceManager.GetString("SaveButton", _languageType);
                string processingScreen = ULT.ExternalResourceManager.GetString("DateAndTimeConfigurationTabThird", _languageType);
                // This writes an information log naming the action and the screen, in the current
                // language.
                ULT.Logger.Information(ULT.Logger.LogMode.Null, ULT.Logger.FormatInformation, processingSysName, processingScreen);

                using (ULT.PipeClient pipeClient = new ULT.PipeClient())
                {
                    // The radio index is cast directly to ModeDateState. Index 0 is the NTP item
                    // and index 1 is the "none" item, as set in SetResource, so item order must
                    // match the enum. With nothing selected, the index is -1.
                    int nSelect = NTPRadioButton.SelectedIndex;
                    string ntpServer = txtNTPServer.Text;
                    string date = txtDate.Text;
                    string time = txtTime.Text;
                    string timeZone = DropDownTimeZoneList.SelectedValue;
                    // The raw text boxes are passed unchanged. The date string follows the
                    // language-dependent format built in SelectionDate, or whatever the user
                    // typed.
                    uint resultCode = pipeClient.SendDateTimeSetting((ULT.PipeClient.ModeDateState)nSelect, ntpServer, date, time, timeZone);

                    // A result code of 0 means the service accepted the settings, and the message
                    // tells the user to wait.
                    if (resultCode == 0u)
                    {
                        ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugProcess, Filename, (int)PositionNo.Save_Click_Success);
                        Message.Text = ULT.ExternalResourceManager.GetString("ConfigurationCompletedAndWaitMsg", _languageType);
                    }
                    else if (resultCode == 1u)
                    {
                        ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugProcess, Filename, (int)PositionNo.Save_Click_Failure);
                        // The code is appended in parentheses. For example, code 1 gives the
                        // admin-contact message followed by "(1)".
                        string strResultCode = string.Format("({0})", resultCode);
                        Message.Text = ULT.ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + strResultCode;
                        ULT.Logger.Error(ULT.Logger.LogMode.Null, Message.Text);
                    }
                    else
                    {
                        // Any code other than 0 or 1 shows the same message as code 1 but logs
                        // under the Exception position, which separates the two cases in the debug
                        // log.
                        ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugException, Filename, (int)PositionNo.Save_Click_Exception);
                        string strResultCode = string.Format("({0})", resultCode);
                        Message.Text = ULT.ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + strResultCode;
                        ULT.Logger.Error(ULT.Logger.LogMode.Null, Message.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                ULT.Logger.Error(ULT.Logger.LogMode.Full, ex, ULT.Logger.FormatDebugException, Filename, (int)PositionNo.Save_Click_Exception);
                // If the pipe call throws, the user gets the message with no result code, and the
                // exception goes only to the log.
                Message.Text = ULT.ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
            }
            finally
            {
                ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugEnd, Filename, (int)PositionNo.Save_Click);
            }
        }

        /// <summary>
        /// Button process Reset
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        protected void Reset_Click(object sender, EventArgs e)
        {
            ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugStart, Filename, (int)PositionNo.Reset_Click);
            // The button's own localized label serves as the action name in the information log.
            string processingSysName = ULT.ExternalResourceManager.GetString("ResetButton", _languageType);
            string processingScreen = ULT.ExternalResourceManager.GetString("DateAndTimeConfigurationTabThird", _languageType);
            ULT.Logger.Information(ULT.Logger.LogMode.Null, ULT.Logger.FormatInformation, processingSysName, processingScreen);
            //Call the function
            SetDateTimeParameter();
            ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugEnd, Filename, (int)PositionNo.Reset_Click);
        }

        /// <summary>
        /// Process when event SelectionDateChanged occurs.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs e</param>
        protected void SelectionDate(object sender, EventArgs e)
        {
            ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugStart, Filename, (int)PositionNo.SelectionDate);
            string strDate = string.Empty;
            // The date is built from the parts of SelectedDate, so it does not depend on the
            // server culture.
            int nYear = Calendar.SelectedDate.Year;
            int nMonth = Calendar.SelectedDate.Month;
            int nDay = Calendar.SelectedDate.Day;
            // language is Japanese
            if (ULT.LanguageType.Japanese == _languageType)
            {
                // Japanese uses the year/month/day format, for example year 7, month 3, day 5
                // gives "7/03/05". The year is never padded, while month and day are padded to two
                // digits.
                strDate = strDate + nYear.ToString() + "/";
                strDate = strDate + nMonth.ToString().PadLeft(2, '0') + "/";
                strDate = strDate + nDay.ToString().PadLeft(2, '0');
            }
            // language is English
            else
            {
                // English uses the month/day/year format with the same padding, for example month
                // 3, day 5 gives "03/05/" followed by the year.
                strDate = strDate + nMonth.ToString().PadLeft(2, '0') + "/";
                strDate = strDate + nDay.ToString().PadLeft(2, '0') + "/";
                strDate = strDate + nYear.ToString();
            }
            txtDate.Text = strDate;
            // Picking a date closes the calendar.
            Calendar.Style[StyleDisplayName] = SetDisplayModeNone;
            ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugEnd, Filename, (int)PositionNo.SelectionDate);
        }

        /// <summary>
        /// SetDateTimeParameter function that set NTP, NTP Server, Date, Time, Time zone.
        /// </summary>
        private void SetDateTimeParameter()
        {
            ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugStart, Filename, (int)PositionNo.SetDateTimeParameter);
            // Hide the calendar.
            if (Calendar.Style[StyleDisplayName] == SetDisplayModeBlock)
            {
                // Only a visible calendar is switched off. Any other style value is left as it is.
                Calendar.Style[StyleDisplayName] = SetDisplayModeNone;
            }
            try
            {
                // copy date and time setting from DateTimeSetting
                ULT.DateTimeSetting dtSetting = ULT.SettingManager.GetDateTimeSetting();
                // Per the comment in the source, dtSetting is copied from DateTimeSetting. The
                // radio items are then found by their localized text, so this only works after
                // SetResource has set the texts in the same language. A text mismatch makes
                // FindByText return null, and the catch below ends the method with the remaining
                // fields unset.
                NTPRadioButton.ClearSelection();
                if (dtSetting.UseNtp)
                {
                    NTPRadioButton.Items.FindByText(ULT.ExternalResourceManager.GetString("NTPRadiobutton", _languageType)).Selected = true;
                }
                else
                {
                    NTPRadioButton.Items.FindByText(ULT.ExternalResourceManager.GetString("NoneRadiobutton", _languageType)).Selected = true;
                }
                txtNTPServer.Text = dtSetting.NTP;
                txtDate.Text = dtSetting.Date;
                txtTime.Text = dtSetting.Time;
                // Setting SelectedValue to an Id that is not in the list throws. The catch then
                // skips clearing Message, but the earlier fields have already been filled.
                DropDownTimeZoneList.SelectedValue = dtSetting.TimeZone;
                Message.Text = string.Empty;
            }
            catch (Exception ex)
            {
                ULT.Logger.Error(ULT.Logger.LogMode.Full, ex, ULT.Logger.FormatDebugException, Filename, (int)PositionNo.SetDateTimeParameter);
            }
            finally
            {
                ULT.Logger.Debug(ULT.Logger.LogMode.Full, ULT.Logger.FormatDebugEnd, Filename, (int)PositionNo.SetDateTimeParameter);
            }
        }
    }
}
