/*
 * Nested master page for the reconfiguration screens. On each load it sends a request with no
 * logged-in user back to the index page with the timeout flag. Otherwise it localises the NestMenu
 * item texts and removes one of the menu's first two items. Page_Load reads the session language
 * into _lang and then calls SetResource before SetMenu, because SetResource addresses the menu by
 * the fixed index constants and SetMenu's removal shifts every later item down by one. A failure
 * in either step is logged, and the page still renders.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Pelvitia.BackupExec.ApplianceTool.Utilities;

namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    public partial class ApplianceReconfigurationMaster : MasterPage
    {
        //---------------------------------------------------------------
        //  定数
        //---------------------------------------------------------------
        #region 定数
        private const string FileName = "ApplianceReconfiguration.Master.cs";
        //  Index.aspxのURL(タイムアウトの引数付き)
        private const string UrlTimeout = "~/index.aspx?timeout=1";
        //  パスワード設定のURL
        private const string UrlPass = "~/best_pass.aspx";
        private const string UrlAdminPass = "~/best_adminpass.aspx";

        //  BEワークステーションで起動したことを表す値(Session["StartingKind"]="0"より)
        private const string StartingKindFBU = "0";

        //  メニューのインデックス
        private const int MenuSecurity = 0;
        private const int MenuSecurityDomainConfiguration = 1;
        private const int MenuNetworkConfiguration = 2;
        private const int MenuDNSConfiguration = 3;
        private const int MenuRoleConfiguration = 4;
        private const int MenuProxyConfiguration = 5;
        private const int MenuDateAndTimeConfiguration = 6;
        #endregion
        #region 位置情報enum
        /// <summary>
        /// Step codes passed to Logger so each log line shows where it came from; each method has
        /// its own block of ten (Page_Load 10-13, SetResource 20, SetMenu 30-32).
        /// </summary>
        private enum PositionNo
        {
            Page_Load = 10,
            Page_Load_Timeout = 11,
            Page_Load_NotTimeout = 12,
            Page_Load_Exception = 13,
            SetResource = 20,
            SetMenu = 30,
            SetMenu_Fbu = 31,
            SetMenu_NotFbu = 32,
        }
        #endregion

        //---------------------------------------------------------------
        //  メンバ変数
        //---------------------------------------------------------------
        #region メンバ変数
        private LanguageType _lang = LanguageType.Jp;
        #endregion

        //---------------------------------------------------------------
        //  イベント
        //---------------------------------------------------------------
        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugStart, FileName, PositionNo.Page_Load);

            try
            {
                //  セッションタイムアウトチェック
                if (Session["LoginUserID"] == null)
                {
                    //  セッション不正：セッションタイムアウトに遷移
                    Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugProcess, FileName, PositionNo.Page_Load_Timeout);
                    // Passing true ends the response, so the menu is never built without a
                    // logged-in user. The thread abort this raises is passed on by the catch below.
                    Response.Redirect(UrlTimeout, true);
                }
                else
                {
                    // The session's Language value must be a LanguageType name. A missing value or
                    // an unknown name throws, the catch below logs it, and SetResource and SetMenu
                    // are skipped, so the menu keeps its markup texts and all of its items.
                    Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugProcess, FileName, PositionNo.Page_Load_NotTimeout);

                    //  セッション正常：リソース設定処理～メニュー設定処理
                    _lang = (LanguageType)Enum.Parse(typeof(LanguageType), Session["Language"].ToString());
                    SetResource();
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
                // Any other failure is only logged, not rethrown, so the content page still
                // renders with whatever menu state had been reached.
                Logger.Error(Logger.LogMode.ConsoleAndFile, ex, Logger.FormatDebugException, FileName, PositionNo.Page_Load_Exception);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugEnd, FileName, PositionNo.Page_Load);
            }
        }
        #endregion
        #region リソース設定
        /// <summary>
        /// Sets the seven NestMenu item texts from the external resources for _lang. The index
        /// constants match the markup order only while every item is still present, so this has to
        /// run before SetMenu removes one.
        /// </summary>
        private void SetResource()
        {
            Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugStart, FileName, PositionNo.SetResource);

            NestMenu.Items[MenuSecurity].Text = ExternalResourceManager.GetString("SecurityTabThird", _lang);
            NestMenu.Items[MenuSecurityDomainConfiguration].Text = ExternalResourceManager.GetString("SecurityDomainConfigurationTabThird", _lang);
            NestMenu.Items[MenuNetworkConfiguration].Text = ExternalResourceManager.GetString("NetworkConfigurationTabThird", _lang);
            NestMenu.Items[MenuDNSConfiguration].Text = ExternalResourceManager.GetString("DNSConfigurationTabThird", _lang);
            NestMenu.Items[MenuRoleConfiguration].Text = ExternalResourceManager.GetString("RoleConfigurationTabThird", _lang);
            NestMenu.Items[MenuProxyConfiguration].Text = ExternalResourceManager.GetString("ProxyConfiguration", _lang);
            NestMenu.Items[MenuDateAndTimeConfiguration].Text = ExternalResourceManager.GetString("DateAndTimeConfigurationTabThird", _lang);

            Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugEnd, FileName, PositionNo.SetResource);
        }
        #endregion
        #region メニュー設定
        /// <summary>
        /// Keeps one of the first two items. For start kind "0", Security at index 0 is removed and
        /// the domain configuration item moves up to index 0. For any other value, index 1 is
        /// removed and Security stays first. A missing StartingKind value throws here, and
        /// Page_Load logs it.
        /// </summary>
        private void SetMenu()
        {

            Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugStart, FileName, PositionNo.SetMenu);

            //　起動方法によるメニュー変更
            String startingKind = Session["StartingKind"].ToString();
            if (String.Compare(startingKind, StartingKindFBU) == 0)
            {
                Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugProcess, FileName, PositionNo.SetMenu_Fbu);

                // The removal comes after SetResource, so the texts already set on the later items
                // move with them as they shift down one index.
                NestMenu.Items.RemoveAt(MenuSecurity);
            }
            else
            {
                Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugProcess, FileName, PositionNo.SetMenu_NotFbu);

                NestMenu.Items.RemoveAt(MenuSecurityDomainConfiguration);
            }

            Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugEnd, FileName, PositionNo.SetMenu);
        }

        #endregion

    }
}
