/*
 * Shows and saves a web page's DNS server, DNS suffix and WINS settings. On the first request,
 * Page_Load reads the session language, fills labels and buttons through SetResource, and fills
 * the text boxes through SetDNSParameter; Reset fills the boxes again in the same way. Save trims
 * the comma-separated fields, sends them with the configured gateway through a PipeClient, and
 * turns the returned code into a message. The _lang field is the shared state: Page_Load sets it
 * on each request before any click handler runs, and every resource lookup reads it.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using Pelvitia.BackupExec.ApplianceTool.Utilities;

namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    public partial class FormDNS : System.Web.UI.Page
    {
        //Debug phương thức (debug_processing)
        private const string FileName = "best_dns.aspx.cs";
        /// <summary>
        /// Text placed in the disabled DnsIP box in the single-adapter case. On save it passes
        /// through TrimIP unchanged, because it has no dots or commas, and is sent as the DNS
        /// value.
        /// </summary>
        private const string DNSIP_Auto = "Auto";
        /// <summary>
        /// Stays Japanese when the session value can't be read, because the parse in Page_Load then
        /// throws before this field is assigned.
        /// </summary>
        private LanguageType _lang = LanguageType.Japanese;
        /// <summary>
        /// Tags passed to the logger so each debug line can be traced to a step. Each group of ten
        /// belongs to one method, and the first value of a group marks that method's start and end.
        /// </summary>
        private enum PositionNo
        {
            Page_Load = 10,
            NoPostBack = 11,
            Page_Load_Exception = 12,
            ResetDNS_Click = 20,
            ResetDNS_Click_Exception = 21,
            SaveDNS_Click = 30,
            SetDNS_Success = 31,
            SetDNS_Failure = 32,
            SetDNS_ErrorMessage = 33,
            SaveDNS_Click_Exception = 34,
            SetDNSParameter = 40,
            NIC_One = 41,
            NIC_Else = 42,
            SetDNSParamete_Exceptionr = 43,
            SetResource = 50,
            trimIP = 60,
            trimSuffix = 70,
            outputMessage = 80,
            outputMessage_subnetMask = 81,
            outputMessage_ipAddress = 82,
            outputMessage_gateway = 83,
            outputMessage_notEnableIp = 84,
            outputMessage_else = 85
        }
        /// <summary>
        /// Page_Load calls this only on the first request. On postbacks the texts set here are kept
        /// by the controls' view state.
        /// </summary>
        protected void SetResource()
        {
            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugStart, FileName, (int)PositionNo.SetResource);

            //Dns IP Address
            DnsIpAddressLabel.Text = ExternalResourceManager.GetString("DNSIPAdressLabel", _lang);
            //Dns Suffix
            DnsSuffixLabel.Text = ExternalResourceManager.GetString("DNSSuffixLabel", _lang);
            //Dns WINS IP Address
            WinsIpAddressLabel.Text = ExternalResourceManager.GetString("WINSIPAddressLabel", _lang);
            //Save button
            SaveDNS.Text = ExternalResourceManager.GetString("SaveButton", _lang);
            //Reset button
            ResetDNS.Text = ExternalResourceManager.GetString("ResetButton", _lang);
            
            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugEnd, FileName, (int)PositionNo.SetResource);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugStart, FileName, (int)PositionNo.Page_Load);
            try
            {
                // Session["Language"] must hold an integer string. A missing or non-numeric value
                // throws here, the catch below logs it, and the first-load fill is skipped, so the
                // page shows empty fields.
                _lang = (LanguageType)int.Parse(Session["Language"].ToString());

                // Runs only on the first GET so that a postback does not overwrite the user's
                // input before SaveDNS_Click reads it.
                if (!IsPostBack)
                {
                    Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugProcess, FileName, (int)PositionNo.NoPostBack);
                    //DNS設定画面表示で国際化
                    SetResource();
                    SetDNSParameter();

                    //入力欄へフォーカスを設定（ＩＰアドレス）
                    DnsIP.Focus();
                }
            }
            catch (Exception ex)
            {
                // The error is only logged; the user sees no message.
                Logger.Error(Logger.LogMode.DebugOnly, ex, Logger.FormatDebugException, FileName, (int)PositionNo.Page_Load_Exception);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugEnd, FileName, (int)PositionNo.Page_Load);
            }
        }
        /// <summary>
        /// Discards unsaved edits by reloading the current settings into the boxes.
        /// </summary>
        protected void ResetDNS_Click(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugStart, FileName, (int)PositionNo.ResetDNS_Click);

            try
            {
                string buttonText = ExternalResourceManager.GetString("ResetButton", _lang);
                string tabName = ExternalResourceManager.GetString("DNSConfigurationTabThird", _lang);
                // Records which button was pressed on which tab, using localized names, for the
                // console log.
                Logger.Information(Logger.LogMode.DebugAndConsole, Logger.FormatInformation, buttonText, tabName);
                
                SetDNSParameter();
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.DebugOnly, ex, Logger.FormatDebugException, FileName, (int)PositionNo.ResetDNS_Click_Exception);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugEnd, FileName, (int)PositionNo.ResetDNS_Click);
            }
        }

        protected void SaveDNS_Click(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugStart, FileName, (int)PositionNo.SaveDNS_Click);

            try
            {
                string buttonText = ExternalResourceManager.GetString("SaveButton", _lang);
                string tabName = ExternalResourceManager.GetString("DNSConfigurationTabThird", _lang);
                Logger.Information(Logger.LogMode.DebugAndConsole, Logger.FormatInformation, buttonText, tabName);
               
                // The using block disposes the pipe client even when the send or a later step
                // throws.
                using (PipeClient pipeClient = new PipeClient())
                {
                    // Each value is normalized before sending, but none is validated here.
                    // Malformed input reaches the other end of the pipe, which answers with an
                    // error code.
                    string resultDnsIP = TrimIP(DnsIP.Text);
                    string resultSuffix = TrimSuffix(DnsSuffix.Text);
                    string resultWnIP = TrimIP(WinsIP.Text);
                    // A missing FBUGatewayIP key makes ToString throw on null. The catch below
                    // then shows the generic error without a code.
                    string gatewayIP = ConfigurationManager.AppSettings["FBUGatewayIP"].ToString();
                    uint result = pipeClient.SendDNSSetting(resultDnsIP, resultSuffix, resultWnIP, gatewayIP);
                    // ERROR_NO_NETWORK counts as success and shows the completed message.
                    if (result == (uint)ResultCode.ERROR_SUCCESS
                        || result == (uint)ResultCode.ERROR_NO_NETWORK)
                    {
                        Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugProcess, FileName, (int)PositionNo.SetDNS_Success);
                        //Success
                        Message.Text = ExternalResourceManager.GetString("HasBeenCompletedMsg", _lang);
                    }
                    else
                    {
                        Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugProcess, FileName, (int)PositionNo.SetDNS_Failure);
                        // OutputMessage returns false for any code other than its four known ones.
                        // The generic message is then used with the numeric code appended in
                        // parentheses.
                        if (!this.OutputMessage(result))
                        {
                            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugProcess, FileName, (int)PositionNo.SetDNS_ErrorMessage);
                            string resultStr = string.Format("({0})", result);
                            Message.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _lang) + resultStr;
                        }
                        
                        // Logs whichever failure message was set, the specific one or the generic
                        // one.
                        Logger.Error(Logger.LogMode.DebugAndConsole, Message.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.DebugOnly, ex, Logger.FormatDebugException, FileName, (int)PositionNo.SaveDNS_Click_Exception);
                // Unlike the failure branch above, no result code is appended, because none was
                // received.
                Message.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _lang);
            }
            finally 
            {
                Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugEnd, FileName, (int)PositionNo.SaveDNS_Click);
            }
        }

        private string TrimIP(string source)
        {
            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugStart, FileName, (int)PositionNo.trimIP);
            // Logs the raw, untrimmed input so it can be compared with the result.
            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugParameter, source);

            //trim, then combine
            String[] ipList = source.Split(',');
            for (int i = 0; i < ipList.Length; i++)
            {
                String[] ip = ipList[i].Split('.');
                for (int j = 0; j < ip.Length; j++)
                {
                    ip[j] = ip[j].Trim();
                }
                ipList[i] = (String.Join(".", ip));
            }

            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugEnd, FileName, (int)PositionNo.trimIP);

            return (String.Join(",", ipList));
        }

        /// <summary>
        /// Trims only around each comma-separated entry, so dots and inner spaces are left alone.
        /// Example: " a.local , b.local" becomes "a.local,b.local". Empty entries survive: "a,,b"
        /// stays "a,,b".
        /// </summary>
        private string TrimSuffix(string source)
        {
            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugStart, FileName, (int)PositionNo.trimSuffix);
            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugParameter, source);

            //trim, ,then combine
            String[] sfList = source.Split(',');
            for (int i = 0; i < sfList.Length; i++)
            {
                sfList[i] = sfList[i].Trim();
            }

            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugEnd, FileName, (int)PositionNo.trimSuffix);

            return (String.Join(",", sfList));
        }

        /// <summary>
        /// Loads the current settings and decides whether the DNS box is editable. Page_Load and
        /// ResetDNS_Click share it.
        /// </summary>
        private void SetDNSParameter()
        {
            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugStart, FileName, (int)PositionNo.SetDNSParameter);
            try
            {
                DNSSetting dnsSetting = SettingManager.GetDNSSetting();

                //IP address
                //Check the NIC is existed and only one NIC.
                string ipaddress = ConfigurationManager.AppSettings["IPAddress"].ToString();
                // Checks whether an adapter matching the configured IPAddress exists. A missing
                // key throws here and ends in the catch below.
                bool isExistAdapter = dnsSetting.IsExistFubAdapter(ipaddress);
                // Both conditions must hold: exactly one adapter, and that adapter matches. With
                // two adapters the box stays editable even if one matches.
                if ((1 == dnsSetting.AdapterCount) && (false != isExistAdapter))
                {
                    Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugProcess, FileName, (int)PositionNo.NIC_One);
                    DnsIP.Enabled = false;
                    DnsIP.Text = DNSIP_Auto;
                }
                else
                {
                    Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugProcess, FileName, (int)PositionNo.NIC_Else);
                    DnsIP.Enabled = true;
                    DnsIP.Text = dnsSetting.IPString;
                }
                DnsSuffix.Text = dnsSetting.DnsSuffixString;
                WinsIP.Text = dnsSetting.WinsString;
                // Clears any message left over from an earlier save, so a reset shows a clean
                // state.
                Message.Text = string.Empty;

            }
            catch (Exception ex)
            {
                // Any text boxes filled before the failure keep their new values. Those not yet
                // reached keep their earlier contents.
                Logger.Error(Logger.LogMode.DebugOnly, ex, Logger.FormatDebugException, FileName, (int)PositionNo.SetDNSParamete_Exceptionr);
                Message.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _lang);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugEnd, FileName, (int)PositionNo.SetDNSParameter);
            }

        }

        /// <summary>
        /// Sets a specific localized message, followed by the code in parentheses, for invalid
        /// subnet mask, invalid IP, invalid gateway or an IP not enabled on the adapter. It returns
        /// whether a message was set.
        /// </summary>
        private bool OutputMessage(uint errorCode)
        {
            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugStart, FileName, (int)PositionNo.outputMessage);

            bool isMessageSet = true;
            // Enum.Parse accepts a numeric string even when no named member has that value. Such
            // codes do not throw and fall through to the last branch.
            ResultCode errorType = (ResultCode)Enum.Parse(typeof(ResultCode), errorCode.ToString());

            if (errorType == ResultCode.ERROR_INVALID_SUBNETMASK)
            {
                Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugProcess, FileName, (int)PositionNo.outputMessage_subnetMask);
                //Invalid Subnet Mask
                Message.Text = ExternalResourceManager.GetString("DNSInvalidSubnetMaskMsg", _lang) + string.Format("({0})", errorCode.ToString());
            }
            else if (errorType == ResultCode.ERROR_INVALID_IP)
            {
                Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugProcess, FileName, (int)PositionNo.outputMessage_ipAddress);
                //Invalid IP Address
                Message.Text = ExternalResourceManager.GetString("DNSInvalidIpAddressMsg", _lang) + string.Format("({0})", errorCode.ToString());
            }
            else if (errorType == ResultCode.ERROR_INVALID_GATEWAY)
            {
                Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugProcess, FileName, (int)PositionNo.outputMessage_gateway);
                //Invalid Gateway
                Message.Text = ExternalResourceManager.GetString("DNSInvalidGatewayMsg", _lang) + string.Format("({0})", errorCode.ToString());
            }
            else if (errorType == ResultCode.ERROR_NOT_ENABLE_IP_ON_ADAPTER)
            {
                Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugProcess, FileName, (int)PositionNo.outputMessage_notEnableIp);
                //Not Enable IP On Adapter
                Message.Text = ExternalResourceManager.GetString("DNSNotEnableIpOnAdapterMsg", _lang) + string.Format("({0})", errorCode.ToString());
            }
            else
            {
                // No message is written here, so the caller supplies the generic one.
                Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugProcess, FileName, (int)PositionNo.outputMessage_else);
                //無条件 
                isMessageSet = false;
            }
            
            Logger.Debug(Logger.LogMode.DebugOnly, Logger.FormatDebugEnd, FileName, (int)PositionNo.outputMessage);

            return isMessageSet;
        }
    }
}
