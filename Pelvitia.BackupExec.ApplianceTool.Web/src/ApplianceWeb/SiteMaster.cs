/*
 * Top-level master page. It turns away requests that have no logged-in user and fills the header
 * and the four-item navigation menu with texts for the session language. It also picks the
 * stylesheet and, when the session's StartingKind is "0", shows a caption read from a text file in
 * the footer and trims the menu to Settings and Finish. Page_Load parses the language into
 * _languageType, which SetResource and SetMenu both read. It calls SetResource before SetMenu
 * because the menu constants index the full markup order. The logout button abandons the session
 * and returns to the index page.
 */
using System;
using System.IO;
using System.Text;
using System.Configuration;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Pelvitia.BackupExec.ApplianceTool.Utilities;

namespace ApplianceWeb
{
    public partial class SiteMaster : MasterPage
    {
        //---------------------------------------------------------------
        //  定数
        //---------------------------------------------------------------
        #region 定数
        private const string FileName = "Site.Master.cs";

        //  BEワークステーションで起動したことを表す値(Session["StartingKind"]="0"より)
        private const string StartingKindFBU = "0";

        //  Index.aspxのURL
        private const string UrlIndex = "~/index.aspx";

        //  Index.aspxのURL(タイムアウトの引数付き)
        private const string UrlTimeout = "~/index.aspx?timeout=1";

        //  パスワード設定のURL
        private const string UrlPass = "~/best_pass.aspx";

        //  FBU適応欄の文言定義ファイル相対パス
        private const string FBUCaptionJp = "ExternalFile/FBU_caption_jp.txt";
        private const string FBUCaptionEn = "ExternalFile/FBU_caption_en.txt";

        //  FBU文言ファイルが見つからないException時のErrorメッセージ
        private const string FBUCaptionError = "FBU caption file not found";

        //  メニューのインデックス
        private const int MenuMonitor = 0;
        private const int MenuManage = 1;
        private const int MenuSettings = 2;
        private const int MenuFinish = 3;
        #endregion
        #region 位置情報enum
        /// <summary>
        /// Step codes passed to Logger so each log line shows where it came from; each method has
        /// its own block of ten, with logout at 40-41.
        /// </summary>
        private enum PositionNo
        {
            Page_Load = 10,
            Page_Load_Timeout = 11,
            Page_Load_NotTimeout = 12,
            Page_Load_Exception = 13,
            SetResource = 20,
            SetResource_CssJp = 21,
            SetResource_CssEn = 22,
            SetResource_FBU_MsgError = 23,
            SetResource_FBU_MsgOk = 24,
            SetMenu = 30,
            SetMenu_Fbu = 31,
            SetMenu_NotFbu = 32,
            Logout_Click = 40,
            Logout_Click_Exception = 41,
        }
        #endregion

        //---------------------------------------------------------------
        //  メンバ変数
        //---------------------------------------------------------------
        #region メンバ変数
        protected string PageTitle = string.Empty;
        /// <summary>
        /// Set from Session["Language"] in Page_Load before SetResource and SetMenu read it; the Jp
        /// default only stands if that parse is never reached.
        /// </summary>
        private LanguageType _languageType = LanguageType.Jp;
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
                    // Passing true ends the response here, so SetResource and SetMenu never run
                    // for a request with no logged-in user. The ThreadAbortException that this
                    // raises is passed on by the first catch below.
                    Response.Redirect(UrlTimeout, true);
                }
                else
                {
                    //  セッション正常：リソース設定処理～メニュー設定処理
                    Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugProcess, FileName, PositionNo.Page_Load_NotTimeout);

                    // A missing Language value, or a name that LanguageType does not define,
                    // throws. The general catch logs it, SetResource and SetMenu are skipped, and
                    // the header and menu keep their markup contents.
                    _languageType = (LanguageType)Enum.Parse(typeof(LanguageType), Session["Language"].ToString());

                    SetResource();
                    SetMenu();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Response.End's abort is passed on, so the page's handlers do not run after it.
                throw;
            }
            catch(Exception ex)
            {
                // Only logged, so the page still renders with whatever SetResource or SetMenu had
                // set before the failure.
                Logger.Error(Logger.LogMode.ConsoleAndFile, ex, Logger.FormatDebugException, FileName, PositionNo.Page_Load_Exception);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugEnd, FileName, PositionNo.Page_Load);
            }
        }
        #endregion

        #region ログアウトボタンクリックイベント

        /// <summary>
        /// Abandons the session, then overwrites the ASP.NET_SessionId cookie with an empty value
        /// so the browser no longer holds the old session id, and redirects to index.aspx without
        /// the timeout flag. Passing false to Redirect lets the request finish instead of ending it
        /// with a ThreadAbortException, so the catch below sees only real failures.
        /// </summary>
        protected void logoutButton_Click(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugStart, FileName, PositionNo.Logout_Click);

            try
            {
                //  セッションをクリアして index.aspxを再読み込み
                Session.Abandon();
                Response.Cookies.Add(new HttpCookie("ASP.NET_SessionId", ""));
                Response.Redirect(UrlIndex, false);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.ConsoleAndFile, ex, Logger.FormatDebugException, FileName, PositionNo.Logout_Click_Exception);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugEnd, FileName, PositionNo.Logout_Click);
            }
        }
        #endregion

        #region SetResource
        /// <summary>
        /// Fills the header, the four menu texts, the stylesheet link and, for start kind "0", the
        /// footer caption, all for _languageType. PageTitle stays null if the PageTitle app setting
        /// is absent. The login label is built as the resource text, a colon and the bracketed user
        /// ID: a resource text "User" and ID "admin" give "User:[admin]". LoginUserID was already
        /// checked by Page_Load, but a missing StartingKind throws.
        /// </summary>
        private void SetResource()
        {
            Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugStart, FileName, PositionNo.SetResource);

            //　ページタイトルの表示
            PageTitle = ConfigurationManager.AppSettings["PageTitle"];

            //　ログインタブの表示
            UserLabel.Text = ExternalResourceManager.GetString("LoginUserTabCommon", _languageType)
                                + ":["
                                + Session["LoginUserID"].ToString()
                                + "]";

            //　Aboutタブの表示
            aboutButton.Text = ExternalResourceManager.GetString("AboutTabCommon", _languageType);

            //　ユーザーマニュアルタブの表示
            manualButton.Text = ExternalResourceManager.GetString("ManualTabCommon", _languageType);

            //　ログアウトタブの表示
            logoutButton.Text = ExternalResourceManager.GetString("LogoutTabCommon", _languageType);

            //　モニターメニューの表示文言
            NavigationMenu.Items[MenuMonitor].Text = ExternalResourceManager.GetString("MonitorTabFirst", _languageType);

            //　管理メニューの表示文言
            NavigationMenu.Items[MenuManage].Text = ExternalResourceManager.GetString("ManageTabFirst", _languageType);

            //　設定メニューの表示文言
            NavigationMenu.Items[MenuSettings].Text = ExternalResourceManager.GetString("SettingsTabFirst", _languageType);

            //　FBU適用結果通知メニューの表示文言
            NavigationMenu.Items[MenuFinish].Text = ExternalResourceManager.GetString("FinishTabFirst", _languageType);

            //　言語による文字装飾
            if (_languageType == LanguageType.Jp)
            {
                // Only Jp uses Site.css; every other language value falls to Site_en.css. The
                // Literal writes the link tag into the page head as given.
                Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugProcess, FileName, PositionNo.SetResource_CssJp);
                headlink.Text = "<link href='./Styles/Site.css' rel='stylesheet' type='text/css' />";
            }
            else
            {
                Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugProcess, FileName, PositionNo.SetResource_CssEn);
                headlink.Text = "<link href='./Styles/Site_en.css' rel='stylesheet' type='text/css' />";
            }

            //  起動方法がFBUの場合：文言リソースファイルから文言を取得してフッタ部に設定


            #region FBU
            string fbuCaptionPath = string.Empty;

            //  FBUで起動している場合は文言を取得して設定
            String startingKind = Session["StartingKind"].ToString();
            // "0" is the only start kind that reads the caption file; for any other value
            // fbuCaption keeps its markup content.
            if (String.Compare(startingKind, StartingKindFBU) == 0)
            {
                //  FBU文言リソースのファイルパスを取得
                if (_languageType == LanguageType.Jp)
                {
                    // AppDomainAppPath is the application's root folder on disk, so the caption
                    // file is found relative to the site root, not to the current page or the
                    // working directory.
                    fbuCaptionPath = Path.Combine(System.Web.HttpRuntime.AppDomainAppPath, FBUCaptionJp);
                }
                else
                {
                    fbuCaptionPath = Path.Combine(System.Web.HttpRuntime.AppDomainAppPath, FBUCaptionEn);
                }

                //  FBU文言ファイルが見つからない時
                // A missing caption file is only logged to the console, and the footer keeps its
                // markup content.
                if (!File.Exists(fbuCaptionPath))
                {
                    Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugProcess, FileName, PositionNo.SetResource_FBU_MsgError);
                    Logger.Error(Logger.LogMode.ConsoleOnly, Logger.FormatDebugException, FileName, FBUCaptionError);
                }
                else
                {
                    Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugProcess, FileName, PositionNo.SetResource_FBU_MsgOk);

                    //  ファイルから文言を取得
                    string captionText = string.Empty;
                    // The file is decoded as Shift_JIS for both languages, so a caption file saved
                    // in another encoding may show wrong characters.
                    using (StreamReader sr = new StreamReader(fbuCaptionPath, Encoding.GetEncoding("Shift_JIS")))
                    {
                        // The whole file is read at once and then placed inside a pre element
                        // after an hr, so its line breaks and spacing appear as they are in the
                        // file.
                        captionText = sr.ReadToEnd();
                    }

                    //  リソース内ページ設定に文言を設定
                    fbuCaption.InnerHtml = "<hr/><pre>" + captionText + "</pre>";
                }


            }
            #endregion

            Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugEnd, FileName, PositionNo.SetResource);
        }
        #endregion

        #region メニュー設定
        /// <summary>
        /// Trims NavigationMenu according to the start kind. The constants index its full order:
        /// Monitor 0, Manage 1, Settings 2, Finish 3. A missing StartingKind throws, and Page_Load
        /// logs it.
        /// </summary>
        private void SetMenu()
        {
            Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugStart, FileName, PositionNo.SetMenu);

            //　起動方法によるメニュー変更
            String startingKind = Session["StartingKind"].ToString();
            if (String.Compare(startingKind, StartingKindFBU) == 0)
            {
                //  FBU             (Settings, Finish)
                Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugProcess, FileName, PositionNo.SetMenu_Fbu);
                // NavigateUrl is set while Settings is still at index 2. After the two removals
                // below it sits at index 0, and MenuSettings would be out of range.
                NavigationMenu.Items[MenuSettings].NavigateUrl = UrlPass;
                // Removal goes from the higher index down: removing 1 then 0 drops Manage and
                // Monitor and leaves Settings, Finish. Removing 0 first would shift Manage to 0
                // and Settings to 1, so the second call would remove Settings instead.
                NavigationMenu.Items.RemoveAt(MenuManage);      // NOTE: ↑ インデックスの1つ前から消すこと
                NavigationMenu.Items.RemoveAt(MenuMonitor);
            }
            else
            {
                //  Other            (Monitor, Manage, Settings)
                Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugProcess, FileName, PositionNo.SetMenu_NotFbu);
                // For any other start kind, only Finish, the last item at index 3, is removed, so
                // no other item shifts and Monitor, Manage and Settings keep their indexes.
                NavigationMenu.Items.RemoveAt(MenuFinish);      // NOTE: Finishは常に消す
            }

            Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugEnd, FileName, PositionNo.SetMenu);
        }
        #endregion

    }
}
