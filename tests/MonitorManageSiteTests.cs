/*
 * Drives the start, sign-in, monitor and manage pages over HTTP against one SiteFixture that
 * IClassFixture shares with every test in the class. Each test first forces the Language and
 * StartingKind app settings and then opens a new WebSession, so sign-in state never carries over
 * between tests. Expected labels are not hard-coded: they are read from the Japanese entries of
 * the served Language.xml. The helpers then parse the returned HTML: the hidden errorFlag value,
 * and the menus flattened into one comparable string. Tests that change shared state, such as the
 * service's alert or the log files, put it back themselves.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace ApplianceTool.Tests
{
    /// <summary>
    /// The start, sign-in, monitor and manage pages and the masters, driven over HTTP. The served
    /// copy runs in Japanese outside setup mode, so labels from Language.xml differ from the markup's.
    /// </summary>
    public class MonitorManageSiteTests : IClassFixture<SiteFixture>
    {
        private readonly SiteFixture _site;
        private readonly WebSession _web;

        public MonitorManageSiteTests(SiteFixture site)
        {
            _site = site;
            // Configure only writes when the setting differs, so Web.config is rewritten only
            // after a test has changed it.
            Configure("Language", "1");
            Configure("StartingKind", "1");
            _web = new WebSession(site);
        }

        #region start and sign-in

        [Fact]
        public void Index_SendsToLogin_ForwardingTimeout()
        {
            _web.Get("index.aspx");
            Assert.Equal("/best_login.aspx", _web.Url.PathAndQuery);
            // The hidden errorFlag is "0" after a plain visit and "2" when index.aspx passes
            // timeout=1 on to the login page.
            Assert.Equal("0", ErrorFlag());

            _web.Get("index.aspx?timeout=1");
            Assert.Equal("/best_login.aspx?timeout=1", _web.Url.PathAndQuery);
            Assert.Equal("2", ErrorFlag());
        }

        [Fact]
        public void SignIn_GoesToAlertsWithUserName_OrToPasswordSetupInSetupMode()
        {
            _web.Login();
            Assert.Equal("/best_alert.aspx", _web.Url.AbsolutePath);
            Assert.Contains(Text("LoginUserTabCommon") + ":[" + SiteFixture.User + "]", _web.Html);

            // A second session, because setup mode is chosen by startpage=0 on index.aspx, and the
            // signed-in _web must not be affected.
            var setup = new WebSession(_site);
            setup.Get("index.aspx?startpage=0");
            setup.Post("loginButton", "userName=" + SiteFixture.User, "password=" + SiteFixture.Password);
            Assert.Equal("/best_pass.aspx", setup.Url.AbsolutePath);
        }

        [Fact]
        public void SignIn_WrongPasswordOrNoSession_StaysOnLogin()
        {
            // A rejected password leaves the page on login with errorFlag "1".
            _web.Login(password: "wrong");
            Assert.Equal("/best_login.aspx", _web.Url.AbsolutePath);
            Assert.Equal("1", ErrorFlag());

            // _web is not signed in after the failed attempt, so every protected page redirects to
            // login with timeout=1.
            new[] { "best_alert.aspx", "best_update.aspx", "best_shutdown.aspx" }.ToList().ForEach(page =>
            {
                _web.Get(page);
                Assert.Equal("/best_login.aspx?timeout=1", _web.Url.PathAndQuery);
            });
        }

        [Fact]
        public void SignOut_GoesToIndex_AndPagesNeedSignInAgain()
        {
            _web.Login();
            // The logout link posts back through __doPostBack with its quotes HTML-encoded as
            // &#39;; the capture takes the full control name ending in logoutButton, container
            // prefix included.
            string logout = Regex.Match(_web.Html, "__doPostBack\\(&#39;([^&]*logoutButton)&#39;").Groups[1].Value;
            // An empty button name plus __EVENTTARGET reproduces what the link's script submits.
            _web.Post("", "__EVENTTARGET=" + logout);
            Assert.Equal("/best_login.aspx", _web.Url.AbsolutePath);

            _web.Get("best_server.aspx");
            Assert.Equal("/best_login.aspx?timeout=1", _web.Url.PathAndQuery);
        }

        #endregion

        #region menus

        [Fact]
        public void Menus_SetupModeShowsSettingsAndFinishOnly()
        {
            _web.Get("index.aspx?startpage=0");
            _web.Post("loginButton", "userName=" + SiteFixture.User, "password=" + SiteFixture.Password);
            _web.Get("best_alert.aspx");
            // StartsWith, because only the first menu is fixed in setup mode; any menus after it
            // are not checked.
            Assert.StartsWith(Menu("SettingsTabFirst@best_pass", "FinishTabFirst@best_finish"), Menus());
        }

        [Fact]
        public void Menus_EachMasterShowsItsItemsInTheConfiguredLanguage_AlsoAfterPostback()
        {
            string top = Menu("MonitorTabFirst@best_alert", "ManageTabFirst@best_update", "SettingsTabFirst@best_adminpass");
            string monitor = top + Menu("AlertsTabSecond@best_alert", "ServerStatusTabSecond@best_server", "LogTabSecond@best_log");
            string manage = top + Menu("ApplianceTabSecond@best_update", "RemoteLaunchTabSecond@best_tools", "RebootAndShutdownTabSecond@best_shutdown");
            _web.Login();

            _web.Get("best_log.aspx");
            Assert.Equal(monitor, Menus());
            // A postback must rebuild the same menus, not just the first GET.
            _web.Post("displayButton");
            Assert.Equal(monitor, Menus());

            _web.Get("best_tools.aspx");
            Assert.Equal(manage, Menus());
            _web.Get("best_update.aspx");
            // Only the update page adds a third-level menu after the two shared ones.
            Assert.Equal(manage + Menu("UpdateInformationTabThird@best_update"), Menus());
        }

        #endregion

        #region monitor and manage pages

        [Fact]
        public void Alerts_ShowServiceStateAndAlertText()
        {
            // StartService with "1" makes the service report an alert, which the page shows as the
            // checked error button.
            _site.StartService("1");
            _web.Login();
            Assert.Matches("errorButton\"[^>]*checked", _web.Html);
            Assert.Contains(File.ReadAllText(Path.Combine(_site.WebRoot, "ExternalFile", "alert.txt"), ShiftJis).Trim(), _web.Html);

            _site.StartService();
            _web.Get("best_alert.aspx");
            Assert.Matches("normalButton\"[^>]*checked", _web.Html);

            // A postback after the state changed shows the new state alone.
            _site.StartService("1");
            // An empty post is a postback of the same page, which must reread the state rather
            // than keep the previous radio selection.
            _web.Post("");
            Assert.Matches("errorButton\"[^>]*checked", _web.Html);
            Assert.DoesNotMatch("normalButton\"[^>]*checked", _web.Html);
        }

        [Theory]
        [InlineData("best_server.aspx", "server_jp.html")]
        [InlineData("best_update.aspx", "update_jp.html")]
        [InlineData("best_tools.aspx", "tools_jp.html")]
        public void InformationPages_ShowTheirHtmlBody(string page, string file)
        {
            string html = File.ReadAllText(Path.Combine(_site.WebRoot, "ExternalFile", file), ShiftJis);
            _web.Login();
            _web.Get(page);
            // The expected text is taken from a plain lower-case <body> and trimmed, so
            // differences in surrounding whitespace do not matter.
            Assert.Contains(Regex.Match(html, "<body>(.*)</body>", RegexOptions.Singleline).Groups[1].Value.Trim(), _web.Html);
        }

        [Fact]
        public void Log_ShowsSimpleAndDetailLog_OrNotFoundMessage()
        {
            _web.Login();
            _web.Get("best_log.aspx");
            _web.Post("displayButton");
            // Without logType the simple log is shown, which holds INFO lines but no DEBUG lines;
            // logType=1 selects the detail log.
            Assert.Contains(" INFO ", _web.Html);
            Assert.DoesNotContain(" DEBUG ", _web.Html);
            _web.Post("displayButton", "logType=1");
            Assert.Contains(" DEBUG ", _web.Html);

            // A folder where the detail log should be: the file is missing and cannot be written.
            string detail = Path.Combine(_site.WebRoot, "logs", "detail.log");
            File.Delete(detail);
            Directory.CreateDirectory(detail);
            try
            {
                _web.Post("displayButton", "logType=1");
                Assert.Contains(Text("LogFileNotFoundMsg"), _web.Html);
            }
            finally
            {
                // Removing the folder lets the site write its detail log again in later tests.
                Directory.Delete(detail);
            }
        }

        [Fact]
        public void RebootAndShutdown_ReachTheServiceAndShowTheirMessage()
        {
            _web.Login();
            _web.Get("best_shutdown.aspx");
            _web.Post("RebootButton");
            Assert.Contains(Text("RebootMsg"), _web.Html);
            // The service prints each request with its fields, so Mode=0 shows a reboot and Mode=1
            // a shutdown reached it.
            Assert.Contains("GoReboot Mode=0", _site.ServiceOutput);

            _web.Post("ShutdownButton");
            Assert.Contains(Text("ShutdownMsg"), _web.Html);
            Assert.Contains("GoReboot Mode=1", _site.ServiceOutput);
        }

        #endregion

        #region helpers

        private static readonly Encoding ShiftJis = Encoding.GetEncoding("Shift_JIS");

        private void Configure(string key, string value)
        {
            // The check is on the exact attribute text; if Web.config is formatted differently,
            // SetAppSetting simply runs again.
            if (!File.ReadAllText(Path.Combine(_site.WebRoot, "Web.config")).Contains("key=\"" + key + "\" value=\"" + value + "\""))
            {
                _site.SetAppSetting(key, value);
            }
        }

        /// <summary>The Japanese text of a Language.xml key.</summary>
        private string Text(string key)
        {
            // Language.xml is reloaded on each call; Single throws when a key is missing or listed
            // twice, which fails the test.
            return XDocument.Load(Path.Combine(_site.WebRoot, "Language.xml")).Descendants("StringResource")
                .Single(r => r.Element("ResourceKey").Value == key).Element("Japanese").Value;
        }

        private string ErrorFlag()
        {
            // When no errorFlag field is rendered the failed match gives an empty string, not
            // null.
            return Regex.Match(_web.Html, "id=\"errorFlag\"[^>]*value=\"([^\"]*)\"").Groups[1].Value;
        }

        /// <summary>One menu as Menus() renders it, from "ResourceKey@page" items.</summary>
        private string Menu(params string[] items)
        {
            // For example, Menu("LogTabSecond@best_log") gives the Japanese label, then
            // "@best_log.aspx;", closed by "|".
            return string.Concat(items.Select(i => Text(i.Split('@')[0]) + "@" + i.Split('@')[1] + ".aspx;")) + "|";
        }

        /// <summary>The page's menus in order: "label@url;" per item, "|" after each menu.</summary>
        private string Menus()
        {
            // The lazy match takes each level1 list separately; each link becomes text@href, so
            // hrefs must be rendered as bare page names to equal Menu's output.
            return string.Concat(Regex.Matches(_web.Html, "<ul class=\"level1\">(.*?)</ul>", RegexOptions.Singleline).Cast<Match>()
                .Select(m => string.Concat(Regex.Matches(m.Value, "href=\"([^\"]*)\">([^<]*)<").Cast<Match>()
                    .Select(a => a.Groups[2].Value + "@" + a.Groups[1].Value + ";")) + "|"));
        }

        #endregion
    }
}
