/*
 * Proxy configuration page. It shows whether a proxy server is set, with its address and port, and
 * sends edits back through PipeClient. On the first request, Page_Load localises the labels and
 * calls SetProxyInfo, which clears the fields and refills them from SendProxySettingRequest.
 * Postbacks skip this, so the user's edits reach the button handlers. Save sends the checkbox
 * state, server and port together with user names from the app settings. Reset calls SetProxyInfo
 * again to discard unsaved edits. Results and failures are reported in Message, which Page_Load
 * clears at the start of each request.
 */
#region using
using System;
using System.Text;
using System.Configuration;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Pelvitia.BackupExec.ApplianceTool.Utilities;
#endregion

namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    #region class FormProxy
    public partial class FormProxy : System.Web.UI.Page
    {
        #region enum PotitionNo
        /// <summary>
        /// Step codes passed to Logger; each log call uses its own value, so the log shows which
        /// step ran.
        /// </summary>
        private enum PositionNo
        {
            no1 = 1000,
            no2 = 1001,
            no3 = 1002,
            no4 = 1003,
            no5 = 1004,
            no6 = 1005,
            no7 = 1006,
            no8 = 1007,
            no9 = 1008,
            no10 = 1009,
            no11 = 1010,
            no12 = 1011,
        }
        #endregion

        #region field
        /// <summary>
        /// Replaced from the session at the start of Page_Load, before the click handlers run.
        /// Error texts use the session language when that parse succeeds, and Jp when it fails.
        /// </summary>
        private LanguageType _languageType = LanguageType.Jp;

        private static string _fileName = "best_proxy.aspx.cs";
        #endregion

        #region method
        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugStart, _fileName, PositionNo.no1);

            try
            {
                #region アクセス言語の保持
                //アクセス言語を保持
                _languageType = (LanguageType)Enum.Parse(typeof(LanguageType), Session["Language"].ToString());
                #endregion

                // Cleared on every request, postbacks included, so a message from an earlier
                // action does not stay on screen.
                Message.Text = string.Empty;

                if (!IsPostBack)
                {
                    #region プロクシ設定値の読込
                    //リソースの取得とセット
                    SetResource();

                    //プロキシ設定値の取得
                    SetProxyInfo();


                    //カーソルの移動
                    ProxyServerTextBox.Focus();
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // A failure here, including one rethrown by SetProxyInfo, is logged and shown, so
                // the empty fields are not taken for the saved setting.
                Message.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
                Logger.Error(Logger.LogMode.ConsoleAndFile, ex, Logger.FormatDebugException, _fileName, PositionNo.no2);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugEnd, _fileName, PositionNo.no3);
            }

        }
        #endregion
        #region SetResource
        protected void SetResource()
        {
            //言語別リソースを読み込み
            //プロキシサーバー
            ProxyServerLabel.Text = ExternalResourceManager.GetString("ProxyServer", _languageType);
            //ポート番号
            ProxyPortLabel.Text = ExternalResourceManager.GetString("ProxyPort", _languageType);
            //プロキシサーバを使用する
            EnableProxyLabel.Text = ExternalResourceManager.GetString("EnableProxy", _languageType);
            //保存ボタン
            ProxySaveButton.Text = ExternalResourceManager.GetString("SaveButton", _languageType);
            //リセットボタン
            ProxyResetButton.Text = ExternalResourceManager.GetString("ResetButton", _languageType);
        }
        #endregion
        #region SetProxyInfo
        /// <summary>
        /// Clears the checkbox and both text boxes first, so any failure leaves them empty rather
        /// than showing stale values. The request is made as the session's LoginUserID in
        /// LoginUserDomain, and a missing value for either throws at ToString. Every exception is
        /// rethrown as an ApplianceToolException, which Page_Load and ProxyResetButton_Click catch,
        /// log and report.
        /// </summary>
        protected void SetProxyInfo()
        {
            Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugStart, _fileName, PositionNo.no4);

            try
            {
                //プロキシ設定有無のチェック　なし
                EnableProxyCheckBox.Checked = false;
                //プロキシサーバアドレスの入力欄クリア
                ProxyServerTextBox.Text = string.Empty;
                //ポート番号の入力欄クリア
                ProxyPortTextBox.Text = string.Empty;

                //パイプ通信専用クラスインスタンス化
                using (PipeClient pipeClient = new PipeClient())       
                {
                    //返却値宣言
                    //プロキシサーバアドレス
                    string proxyServer = string.Empty;
                    //ポート番号
                    string proxyPort = string.Empty;
                    //ログインユーザ取得
                    string adminUserName = this.Session["LoginUserID"].ToString();//"Administrator"、以前と同じ方法で取得       
                    //ドメイン名を取得
                    string userDomain = this.Session["LoginUserDomain"].ToString();
                    //実行結果を格納する変数の定義
                    uint result = 0;

                    // Enum.Parse on the number's text accepts any value, named in ResultCode or
                    // not, so an unknown code does not throw and falls to the error branch. There
                    // the code is appended in parentheses: a result of 5 shows the error text
                    // followed by "(5)".
                    result = pipeClient.SendProxySettingRequest(adminUserName, userDomain, out proxyServer, out proxyPort);

                    //パイプ通信メソッド実行結果エラーハンドリング用
                    //実行結果をResultCodeのuint値に変換し表示文言と紐付ける
                    ResultCode resultCode = (ResultCode)Enum.Parse(typeof(ResultCode), result.ToString());

                    //命令が成功している場合
                    if (resultCode == ResultCode.BeSuccess)
                    {
                        //プロキシサーバアドレスが存在しているか
                        if (proxyServer != string.Empty)
                        {
                            // An empty server means no proxy is set, so the checkbox stays
                            // unchecked and the port is not shown, even if one was returned.
                            EnableProxyCheckBox.Checked = true;
                            ProxyServerTextBox.Text = proxyServer;
                            ProxyPortTextBox.Text = proxyPort;
                        }
                    }
                    else
                    {
                        //エラーメッセージ
                        Message.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType)
                                        + string.Format("({0})", result);
                    }
                } //パイプ通信変数インスタンス化終了
            }
            catch (Exception ex)
            {
                // Only ex.Message is handed to the new exception, not ex itself.
                throw new ApplianceToolException(ex.Message);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugEnd, _fileName, PositionNo.no5);
            }
        }

        #endregion
        #region ProxySaveButton_Click
        /// <summary>
        /// Sends the form's settings through PipeClient. With the checkbox cleared, it sends an
        /// empty server, port 0 and DontUseProxy, whatever the text boxes hold. The button and page
        /// names are logged to the console first. Every outcome ends with a text in Message.
        /// </summary>
        protected void ProxySaveButton_Click(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugStart, _fileName, PositionNo.no6);

            String buttonText = ExternalResourceManager.GetString("SaveButton", _languageType);
            String pageName = ExternalResourceManager.GetString("ProxyConfiguration", _languageType);
            Logger.Information(Logger.LogMode.ConsoleOnly, Logger.FormatInformation, buttonText, pageName);

            try
            {
                //パイプ通信専用クラスインスタンス化
                using (PipeClient pipeClient = new PipeClient())
                {
                    //引数格納変数宣言・初期化
                    string proxyServer = string.Empty;
                    int proxyPort = 0;
                    PipeClient.ModeProxyState proxyMode = PipeClient.ModeProxyState.DontUseProxy;

                    if (EnableProxyCheckBox.Checked == true)
                    {
                        proxyServer = ProxyServerTextBox.Text;
                        // Int32.Parse throws on empty, non-numeric or out-of-range text. "8080"
                        // gives 8080, but "" or "80a" lands in the catch below with the generic
                        // error text, and no request is sent.
                        proxyPort = Int32.Parse(ProxyPortTextBox.Text);
                        proxyMode = PipeClient.ModeProxyState.UseProxy;
                    }

                    // Both keys must exist in appSettings; a missing key gives null, ToString
                    // throws, and the catch reports the generic error.
                    string strCurrentUser = ConfigurationManager.AppSettings["UserName"].ToString();//現行ユーザ
                    string strAdmin = ConfigurationManager.AppSettings["AdminUserName"].ToString();//管理者

                    //実行結果を格納する変数の定義
                    uint result = 0;
                    result = pipeClient.SendProxySetting(proxyServer, proxyPort, proxyMode, strCurrentUser, strAdmin);

                    //パイプ通信メソッド実行結果エラーハンドリング用
                    //実行結果をResultCodeのuint値に変換し表示文言と紐付ける
                    ResultCode resultCode = (ResultCode)Enum.Parse(typeof(ResultCode), result.ToString());

                    //命令が成功している場合
                    if (resultCode == ResultCode.BeSuccess)
                    {
                        Message.Text = ExternalResourceManager.GetString("HasBeenCompletedMsg", _languageType);
                    }

                    //プロキシ設定の反映が失敗した場合
                    else if (resultCode == ResultCode.RebootFailed || resultCode == ResultCode.BestViewRebootFailed)
                    {
                        // These two codes get the warning text instead of the error text; both
                        // branches still append the numeric code in parentheses.
                        Message.Text = ExternalResourceManager.GetString("SetProxyWarningMsg", _languageType)
                                        + string.Format("({0})", result);
                    }                    

                    //命令が失敗している場合
                    else
                    {
                        Message.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType)
                                        + string.Format("({0})", result);
                    }
                } //パイプ通信変数インスタンス化終了
            }
            catch (Exception ex)
            {
                // No code is appended here, because the failure came from parsing, configuration
                // or the pipe call itself, not from a returned result.
                Message.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
                Logger.Error(Logger.LogMode.ConsoleAndFile, ex, Logger.FormatDebugException, _fileName, PositionNo.no7);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugEnd, _fileName, PositionNo.no8);
            }

        }
        #endregion
        #region ProxyResetButton_Click
        /// <summary>
        /// Replaces the form with values read again over the pipe, dropping unsaved edits.
        /// Page_Load has already cleared Message on this postback. The exception that SetProxyInfo
        /// rethrows is caught here and shown as the generic error.
        /// </summary>
        protected void ProxyResetButton_Click(object sender, EventArgs e)
        {
            Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugStart, _fileName, PositionNo.no9);

            String buttonText = ExternalResourceManager.GetString("ResetButton", _languageType);
            String pageName = ExternalResourceManager.GetString("ProxyConfiguration", _languageType);
            Logger.Information(Logger.LogMode.ConsoleOnly, Logger.FormatInformation, buttonText, pageName);

            try
            {
                //リセットボタン押下時プロキシ設定の表示を再取得したものに置き換え

                //プロキシ設定値の取得
                SetProxyInfo();
            }
            catch (Exception ex)
            {
                Message.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
                Logger.Error(Logger.LogMode.ConsoleAndFile, ex, Logger.FormatDebugException, _fileName, PositionNo.no10);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.ConsoleAndFile, Logger.FormatDebugEnd, _fileName, PositionNo.no11);
            }

        }

    }
        #endregion
    #endregion
    #endregion
}
