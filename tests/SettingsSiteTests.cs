using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Pelvitia.BackupExec.ApplianceTool.Utilities;
using Xunit;

namespace ApplianceTool.Tests
{
    /// <summary>
    /// The settings and setup pages, driven over HTTP through the running site with the stand-in.
    /// The network and finish tests expect tests/run.sh's network namespace: eth1 192.0.2.10/24,
    /// eth2 198.51.100.10/24 and eth3 without an address.
    /// </summary>
    public sealed class SettingsSiteTests : IClassFixture<SiteFixture>
    {
        /// <summary>The Web.config flags that Finish sets.</summary>
        private static readonly string[] FinishFlags = { "Phase2Flag", "Proc2Flag", "StartingKind" };

        private readonly SiteFixture _site;

        public SettingsSiteTests(SiteFixture site)
        {
            _site = site;
            _site.StartService();
            ExternalResourceManager.LoadResources(Path.Combine(site.WebRoot, "Language.xml"));
        }

        [Fact]
        public void AdminPass_ChangesTheSignedInAccountsPassword()
        {
            WebSession s = SignIn("best_adminpass.aspx");
            s.Post("SavePassButton", "PassTextbox=Changed1", "ConfirmPassTextbox=Changed2");
            Assert.Contains(Text("ChangePasswordFaliedMsg"), s.Html);
            s.Post("SavePassButton", "PassTextbox=", "ConfirmPassTextbox=");
            Assert.Contains(Text("ChangePasswordFaliedMsg"), s.Html);
            s.Post("SavePassButton", "PassTextbox=Changed1", "ConfirmPassTextbox=Changed1");

            Assert.Contains(Text("PasswordChangedMsg"), s.Html);
            Assert.EndsWith("best_login.aspx", Landing(SiteFixture.User, SiteFixture.Password));
            Assert.DoesNotContain("best_login.aspx", Landing(SiteFixture.User, "Changed1"));
        }

        [Fact]
        public void AdminPass_AfterTheSessionEnds_ButtonsLeadToSignIn_PasswordStays()
        {
            foreach (string button in new[] { "ResetPassButton", "SavePassButton" })
            {
                WebSession s = SignIn("best_adminpass.aspx");
                s.EndSession();
                s.Post(button, "PassTextbox=Changed1", "ConfirmPassTextbox=Changed1");
                Assert.Equal("/best_login.aspx?timeout=1", s.Url.PathAndQuery);
            }
            Assert.DoesNotContain("best_login.aspx", Landing(SiteFixture.User, SiteFixture.Password));
        }

        [Fact]
        public void Setup_RenamesTheAccount_RewritesWebConfig_WritesParameterFiles()
        {
            _site.SetAppSetting("PasswordChangeFlag", "0");
            string proc1 = Path.Combine(_site.WebRoot, AppSetting("BatProc1"));
            File.Delete(proc1);
            WebSession s = SignIn("best_pass.aspx");
            s.Post("SaveButton", "UserNameTextbox=admin9", "UserPwTextbox=Pass9word", "ConfirmUserPwTextbox=Pass9wort");
            Assert.Contains(Text("ChangePasswordFaliedMsg"), s.Html);
            Assert.Equal("0", AppSetting("PasswordChangeFlag"));
            s.Post("SaveButton", "UserNameTextbox=admin9", "UserPwTextbox=Pass9word", "ConfirmUserPwTextbox=Pass9word");

            Assert.Contains(Text("PasswordChangedMsg"), s.Html);
            Assert.Equal("admin9", AppSetting("AdminUserName"));
            Assert.Equal("1", AppSetting("PasswordChangeFlag"));
            Assert.Equal(new[] { "admin9", "Pass9word" }, File.ReadAllLines(proc1).Take(2));
            Assert.True(File.Exists(Path.Combine(_site.WebRoot, AppSetting("BatProc3"))));
            Assert.DoesNotContain("best_login.aspx", Landing("admin9", "Pass9word"));
        }

        [Fact]
        public void Network_ListsAdapters_AddsRefusesDhcpRemoves()
        {
            WebSession s = SignIn("best_network.aspx");
            Assert.Equal("192.0.2.10", Value(s.Html, "IPDisp_2"));
            Assert.Equal("198.51.100.10", Value(s.Html, "IPDisp_3"));
            string eth3 = Regex.Match(s.Html, "value=\"(\\d+)\"[^>]*>eth3</option>").Groups[1].Value, eth1 = Value(s.Html, "hiddenNicID_2");
            int mark = _site.ServiceOutput.Length;

            s.Post("AddButton", "IPInput=" + AppSetting("IPAddress"), "NetMaskInput=255.255.255.0");
            Assert.Contains(Text("SetOtherIpAddressMsg"), s.Html);
            s.Post("AddButton", "IPInput=192.0.2.77", "NetMaskInput=255.255.255.0");
            s.Post("", "__EVENTTARGET=" + FullName(s.Html, "DHCPCheck"), "DHCPCheck=on");
            s.Post("RemoveButton_2");

            Assert.EndsWith("best_network.aspx", s.Url.AbsolutePath);
            Assert.Equal(new[]
            {
                "SetNetworkSetting IPAddress=192.0.2.77 SubnetMask=255.255.255.0 NICID=" + eth3 + " GateWay= Mode=0 -> 0",
                "SetNetworkSetting IPAddress= SubnetMask= NICID=" + eth3 + " GateWay= Mode=3 -> 0",
                "SetNetworkSetting IPAddress=192.0.2.10 SubnetMask=255.255.255.0 NICID=" + eth1 + " GateWay= Mode=1 -> 0",
            }, Lines(mark, "SetNetworkSetting"));
        }

        [Fact]
        public void Dns_ShowsServers_SavesTrimmed_ShowsRefusal()
        {
            WebSession s = SignIn("best_dns.aspx");
            Assert.Equal(SettingManager.GetDNSSetting().IPString, Value(s.Html, "DnsIP"));
            int mark = _site.ServiceOutput.Length;

            s.Post("SaveDNS", "DnsIP= 192.0.2.53 , 198.51.100. 53", "DnsSuffix= corp.example , lab ");
            Assert.Contains(Text("HasBeenCompletedMsg"), s.Html);
            Assert.StartsWith("SetDNSSetting IPAddress=192.0.2.53,198.51.100.53 Suffix=corp.example,lab ", Lines(mark, "SetDNSSetting").Single());
            s.Post("SaveDNS", "DnsIP=192.0.2.999");
            Assert.Contains(Text("DNSInvalidIpAddressMsg") + "(" + (int)ResultCode.ERROR_INVALID_IP + ")", s.Html);
        }

        [Fact]
        public void Domain_ShowsHostName_SaveReachesTheService()
        {
            WebSession s = SignIn("best_domain.aspx");
            Assert.Equal(SettingManager.GetDomainSetting().HostName, Value(s.Html, "txtHostName"));
            int mark = _site.ServiceOutput.Length;

            s.Post("SaveDomainButton", "txtHostName=host9", "txtDomainName=corp.example", "txtDomainUserName=dadmin", "txtPassword=secret");
            Assert.Contains(Text("HasBeenCompletedAndWait10MinMsg"), s.Html);
            Assert.StartsWith("ChangeHostDomainSetting HostName=host9 Mode=0 Domain=corp.example UserName=dadmin ", Lines(mark, "ChangeHostDomainSetting").Single());
        }

        [Fact]
        public void Proxy_SaveIsShownAfterwards_NonNumericPortIsRefused_ReadFailureIsShown()
        {
            WebSession s = SignIn("best_proxy.aspx");
            s.Post("ProxySaveButton", "ProxyServerTextBox=proxy.example", "ProxyPortTextBox=3128", "EnableProxyCheckBox=on");
            Assert.Contains(Text("HasBeenCompletedMsg"), s.Html);

            s.Get("best_proxy.aspx");
            Assert.Equal("proxy.example", Value(s.Html, "ProxyServerTextBox"));
            Assert.Equal("3128", Value(s.Html, "ProxyPortTextBox"));
            s.Post("ProxySaveButton", "ProxyPortTextBox=abc");
            Assert.Contains(Text("ErrorContactAdminMsg"), s.Html);

            // With the service down, neither reading the setting nor Reset passes for "no proxy".
            _site.StopService();
            s.Post("ProxyResetButton");
            Assert.Contains(Text("ErrorContactAdminMsg"), s.Html);
            s.Get("best_proxy.aspx");
            Assert.Contains(Text("ErrorContactAdminMsg"), s.Html);
        }

        [Fact]
        public void DateTime_ShowsToday_CalendarFillsTheDate_SaveReachesTheService()
        {
            WebSession s = SignIn("best.datetime.aspx");
            Assert.Equal(SettingManager.GetDateTimeSetting().Date, Value(s.Html, "txtDate"));
            Assert.Contains("<div style=\"display: none\">", s.Html);

            s.Post("imgbtnCalendar");
            Assert.Contains("<div style=\"display: block\">", s.Html);
            Match day = Regex.Match(s.Html, "__doPostBack\\('([^']*Calendar)','(\\d+)'\\)\" style=\"[^\"]*\">15</a>");
            s.Post("", "__EVENTTARGET=" + day.Groups[1].Value, "__EVENTARGUMENT=" + day.Groups[2].Value);
            string date = new DateTime(2000, 1, 1).AddDays(int.Parse(day.Groups[2].Value)).ToString("MM'/'dd'/'yyyy");
            Assert.Equal(date, Value(s.Html, "txtDate"));
            Assert.Contains("<div style=\"display: none\">", s.Html);

            int mark = _site.ServiceOutput.Length;
            s.Post("SaveButton");
            Assert.Contains(Text("ConfigurationCompletedAndWaitMsg"), s.Html);
            Assert.Contains(" Date=" + date + " Time=", Lines(mark, "SetDateTimeSetting").Single());
            Assert.Contains(Text("DateAndTimeConfigurationTabThird") + " : " + Text("SaveButton"), SimpleLog(s));
        }

        [Fact]
        public void DateTime_ResetAfterSwitching_SelectsOneItem()
        {
            WebSession s = SignIn("best.datetime.aspx");
            string shown = SettingManager.GetDateTimeSetting().UseNtp ? "0" : "1";
            s.Post("ResetButton", "NTPRadioButton=" + (shown == "0" ? "1" : "0"));

            var checkedItems = Regex.Matches(s.Html, "<input[^>]*NTPRadioButton[^>]*>").Cast<Match>().Where(m => m.Value.Contains("checked"));
            Assert.Equal(new[] { shown }, checkedItems.Select(m => Regex.Match(m.Value, "value=\"(\\d)\"").Groups[1].Value));
            Assert.Contains(Text("DateAndTimeConfigurationTabThird") + " : " + Text("ResetButton"), SimpleLog(s));
        }

        [Fact]
        public void Finish_IsRefused_WhilePasswordUnchanged()
        {
            _site.SetAppSetting("PasswordChangeFlag", "0");
            WebSession s = SignIn("best_finish.aspx");
            int mark = _site.ServiceOutput.Length;
            s.Post("FinishButton");

            Assert.Contains(Text("RequiredItemsNotConfiguredMsg"), s.Html);
            Assert.Empty(Lines(mark, "ExecuteBatch"));
        }

        [Fact]
        public void Finish_AfterSetup_RunsBatches_SetsFlags_OffersReboot()
        {
            WebSession s = Finish(Batch("ok", 0), Batch("ok", 0), Batch("ok", 0));

            Assert.Contains(BatchLine("BatProcErr3") + "</br>" + Text("InstallCompletedMsg"), s.Html);
            Assert.Equal(new[] { "1", "1", "1" }, FinishFlags.Select(AppSetting));
            int mark = _site.ServiceOutput.Length;
            s.Post("RebootButton");
            Assert.Contains(Text("RebootAndLoginAgainMsg"), s.Html);
            Assert.Equal(new[] { "GoReboot Mode=0 -> 0" }, Lines(mark, "GoReboot"));
            // The parameter file with the password is gone and showing the page does not write it.
            s.Get("best_finish.aspx");
            Assert.False(File.Exists(Path.Combine(_site.WebRoot, @"C:\inetpub\wwwroot\ApplianceWeb\Bat\best_proc1.par")));
        }

        [Fact]
        public void Finish_FailingBatch_ShowsItsErrorText()
        {
            WebSession s = Finish(Batch("ok", 0), Batch("fail", 3), Batch("ok", 0));

            // The lines of batches 1 and 2, not 3; batch 2's storage error (2) sets Proc2Flag 2 and
            // Phase2Flag 1, and setup mode stays.
            Assert.Contains(BatchLine("BatProcErr1"), s.Html);
            Assert.Contains(BatchLine("BatProcErr2"), s.Html);
            Assert.DoesNotContain(BatchLine("BatProcErr3"), s.Html);
            Assert.Equal(new[] { "1", "2", "0" }, FinishFlags.Select(AppSetting));
            Assert.DoesNotMatch("<input[^>]*RebootButton", s.Html);
        }

        /// <summary>
        /// Presses Finish after setup (password changed, flags cleared) with the stand-in running
        /// the given batches.
        /// </summary>
        private WebSession Finish(params string[] batches)
        {
            foreach (string key in FinishFlags) _site.SetAppSetting(key, "0");
            _site.SetAppSetting("PasswordChangeFlag", "1");
            _site.StartService("0", batches);
            WebSession s = SignIn("best_finish.aspx");
            s.Post("FinishButton");
            return s;
        }

        /// <summary>The simple log as best_log.aspx shows it.</summary>
        private static string SimpleLog(WebSession s)
        {
            s.Get("best_log.aspx");
            s.Post("displayButton");
            return s.Html;
        }

        private WebSession SignIn(string page)
        {
            var s = new WebSession(_site);
            s.Login();
            s.Get(page);
            return s;
        }

        /// <summary>The path a new sign-in lands on.</summary>
        private string Landing(string user, string password)
        {
            var s = new WebSession(_site);
            s.Login(user, password);
            return s.Url.AbsolutePath;
        }

        private static string Text(string key)
        {
            return ExternalResourceManager.GetString(key, LanguageType.English);
        }

        private string AppSetting(string key)
        {
            return XDocument.Load(Path.Combine(_site.WebRoot, "Web.config")).Descendants("add")
                .Single(a => (string)a.Attribute("key") == key).Attribute("value").Value;
        }

        /// <summary>The English line of a setup batch's text file.</summary>
        private string BatchLine(string key)
        {
            return File.ReadAllLines(Path.Combine(_site.WebRoot, AppSetting(key)), Encoding.GetEncoding("shift_jis")).Last();
        }

        /// <summary>The stand-in's lines of one request kind printed since mark.</summary>
        private string[] Lines(int mark, string kind)
        {
            Thread.Sleep(200); // the fixture reads the stand-in's output asynchronously
            return _site.ServiceOutput.Substring(mark).Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(kind + " ")).ToArray();
        }

        /// <summary>The value attribute of the input whose ID ends with id ("" when it has none).</summary>
        private static string Value(string html, string id)
        {
            string input = Regex.Match(html, "<input[^>]*id=\"(?:[^\"]*_)?" + id + "\"[^>]*>").Value;
            return WebUtility.HtmlDecode(Regex.Match(input, "value=\"([^\"]*)\"").Groups[1].Value);
        }

        private static string FullName(string html, string id)
        {
            return Regex.Match(html, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;
        }

        /// <summary>A setup batch for the stand-in that exits with code.</summary>
        private string Batch(string name, int code)
        {
            string path = Path.Combine(Path.GetDirectoryName(_site.WebRoot), name + ".sh");
            File.WriteAllText(path, "#!/bin/sh\nexit " + code + "\n");
            Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }
    }
}
