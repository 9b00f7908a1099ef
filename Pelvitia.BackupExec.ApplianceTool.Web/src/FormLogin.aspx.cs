/*
 * Shows the sign-in page, checks the typed account through a PipeClient login call and sends the
 * user on to one of two pages. Page_Load first requires a "Language" entry in session state, then
 * fills the labels and two HTML panels from resources and files for that language on the first
 * request. The login button handler reads the two text boxes, calls SendLogin and records the
 * result in the hidden errorFlag field: "0" normal, "1" login failed, "2" arrived from a timeout.
 * On success it stores the user and domain in session and chooses the target page from the
 * session's "StartingKind" value. Every step logs a PositionNo value so a log line can be traced
 * back to its place in this code.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Pelvitia.BackupExec.ApplianceTool.Utilities;

namespace Pelvitia.BackupExec.ApplianceTool.Web {
	/// <summary>
	/// ログイン画面クラス。
	/// ロード処理で画面を初期化し、<br/>
	/// ログインボタン押下時に認証して遷移先の振り分けを行います。
	/// </summary>
	/// <Method Name="Page_Load">ログイン画面ロードメソッド。</Method>
	/// <Method Name="SetResource">リソースマネージャーを呼出すメソッド</Method>
	/// <Method Name="btnLogin_Click">ログインメソッド。</Method>
	public class FormLogin : System.Web.UI.Page {
		#region  私有字段
		/// <summary>
		/// ソースファイル名
		/// </summary>
		private const string FileName = "best_login.aspx.cs";
        ///<summary>FBUへのURL</summary>
        private const string UrlFBU = "~/best_pass.aspx";
        ///<summary>WUIへのURL</summary>
        private const string UrlWUI = "~/best_alert.aspx";
        ///<summary>タイムアウト時画面URL</summary>
        private const string UrlTimeout = "~/index.aspx?timeout=1";
        ///<summary>タイムアウトのパラメータ</summary>
        private const string UrlParamTimeout = "timeout";
        ///<summary>値</summary>
        private const string ValueTimeout = "1";
        ///<summary>STARTING_KIND 管理者向け画面表示</summary>
        private const string StartingKindFBU = "0";
        /// <summary> Style属性BackGround </summary>
        private const string StyleBackground = "background";
        /// <summary> BackGround Css属性 </summary>
        private const string BackGroundFormat = "url({0}) no-repeat left top";
        /// <summary>エラーフラグ：正常</summary>
        private const string errorFlagNormal = "0";
        /// <summary>エラーフラグ：ログイン失敗</summary>
        private const string errorFlagLogin = "1";
        /// <summary>エラーフラグ：タイムアウト</summary>
        private const string errorFlagTimeout = "2";
        #endregion

        #region Enum

        /// <summary>
        /// ログ出力位置の値を管理する
        /// </summary>
    private enum PositionNo {
      /// <summary>ログイン画面ロードイベント</summary>
      no10 = 10,
      /// <summary>ログイン画面ロードイベントSetResource</summary>
      no11 = 11,
      /// <summary>Page_Load_STARTING_KIND</summary>
      no12 = 12,
      /// <summary>Page_Load_例外</summary>
      no13 = 13,
      /// <summary>Page_Load_終了</summary>
      no14 = 14,
      no15 = 15,
      /// <summary>SetResource_開始</summary>
      no20 = 20,
      /// <summary>SetResource_Username</summary>
      no21 = 21,
      /// <summary>SetResource_Password</summary>
      no22 = 22,
      /// <summary>SetResource_日本語</summary>
      no23 = 23,
      /// <summary>SetResource_日本語以外</summary>
      no24 = 24,
      /// <summary>SetResource_終了</summary>
      no25 = 25,
      /// <summary>btnLogin_Click開始</summary>
      no30 = 30,
      /// <summary>LoginCheck_NG</summary>
      no31 = 31,
      /// <summary>LoginCheck_OK</summary>
      no32 = 32,
      /// <summary>STARTING_KIND_管理者向け(FBU)</summary>
      no33 = 33,
      /// <summary>STARTING_KIND_ユーザ向け(WUI)</summary>
      no34 = 34,
      /// <summary>btnLogin_Click_例外</summary>
      no35 = 35,
      /// <summary>btnLogin_Click終了</summary>
      no36 = 36,
    }
    #endregion
    
    #region  私有财产
    /// <summary>日本語情報</summary>
		private LanguageType _languageType = LanguageType.Japanese;
    #endregion

    #region  Protected field

    /// <summary>
		/// Headフィールド
		/// </summary>
		protected HtmlHead Head1;
		/// <summary>
		/// フォームフィールド
		/// </summary>
		protected HtmlForm loginForm;
		/// <summary>ﾕｰｻﾞIDﾗﾍﾞﾙ</summary>
		protected Label userNameLabel;
		/// <summary>ﾕｰｻﾞID入力ﾎﾞｯｸｽ</summary>
		protected TextBox userName;
		/// <summary>ﾊﾟｽﾜｰﾄﾞﾗﾍﾞﾙ</summary>
		protected Label passwordLabel;
		/// <summary>ﾊﾟｽﾜｰﾄﾞ入力ﾎﾞｯｸｽ</summary>
		protected TextBox password;
		/// <summary>ﾛｸﾞｲﾝﾎﾞﾀﾝ</summary>
		protected Button loginButton;
		/// <summary>ﾏﾆｭｱﾙﾘﾝｸ</summary>
		protected LinkButton manual;
		/// <summary>TextInfoのコントロールです</summary>
		protected HtmlGenericControl divTextCopyright;
		/// <summary>通知ラベル</summary>
		protected Label message;
		/// <summary>TextCaptionのコントロールです</summary>
    protected HtmlGenericControl divTextCaption;
		/// <summary>エラーフラグ情報</summary>
		protected HiddenField errorFlag;
    /// <summary>Title</summary>
    protected string PageTitle = string.Empty;
    #endregion

    #region Private
    #region Method
    /// <summary>
    /// ページ ロード処理実行
    /// パラメータ受取
    /// パラメータより識別子を取得
    /// 識別子により処理分岐
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
      // The start, end and exception logs all carry the same file name, so the PositionNo number
      // is what tells them apart.
      Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugStart, FileName, (int)PositionNo.no10);
      try
      {
          // Focus is set on every request, postbacks included, so the cursor always lands in the
          // user ID box.
          userName.Focus();           //ログイン時に入力フォーカスをユーザIDに移動
		  // A session without a language is treated as timed out and sent to the timeout URL.
		  // Passing true ends the response through Response.End, whose ThreadAbortException is
		  // passed on by the first catch below.
		  if(Session["Language"] == null) {
			  Response.Redirect(UrlTimeout, true);
		  }
          // Enum.Parse needs the session value to be a LanguageType member name or number;
          // anything else throws, and the general catch below logs it and skips the setup that
          // follows.
          _languageType = (LanguageType)Enum.Parse(typeof(LanguageType), Session["Language"].ToString());
          // If the "PageTitle" key is not in the app settings, PageTitle becomes null rather than
          // keeping its empty default.
          PageTitle = ConfigurationManager.AppSettings["PageTitle"];
          // Control text and the error flag are set only on the first GET; on a postback the
          // controls keep their values through view state, and btnLogin_Click sets the flag
          // afterwards.
          if (!IsPostBack)
          {
              // Position 11 marks the first-load branch that runs SetResource.
              Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugProcess, FileName, (int)PositionNo.no11);
              //画面にリソースの値設定
              SetResource();
              //パラメータ取得
              string timeoutQueryString = this.Page.Request.QueryString.Get(UrlParamTimeout);

              //パラメータチェック
              if (string.Compare(timeoutQueryString, ValueTimeout) == 0)
              {
                  Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugProcess, FileName, (int)PositionNo.no12);
                  // Only the exact query value "1" (index.aspx?timeout=1 style) sets "2"; a
                  // missing parameter gives null, which does not compare equal to "1" and falls to
                  // "0".
                  errorFlag.Value = errorFlagTimeout;
              }
              else
              {
                  errorFlag.Value = errorFlagNormal;
              }
          }
      }
      catch (System.Threading.ThreadAbortException)
      {
          // Response.End's abort is passed on, so the page's handlers do not run after it.
          throw;
      }
      catch (Exception ex)
      {
        // Any other failure is logged and swallowed, so the page still renders with whatever
        // controls were set before the exception.
        Logger.Error(Logger.LogMode.USER, ex, Logger.FormatDebugException, FileName, (int)PositionNo.no13);
      }
      finally
      {
        Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugEnd, FileName, (int)PositionNo.no14);
      }
    }

    /// <summary>
    /// ページに表示する文字列をリソースから設定する
    /// </summary>
    protected void SetResource()
    {
      // SetResource reads _languageType, so it must run after Page_Load has parsed the session
      // language.
      Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugStart, FileName, (int)PositionNo.no20);
      //画面にリソースの値設定
      this.userNameLabel.Text = ExternalResourceManager.GetString("UsernameLabel", _languageType);
      this.passwordLabel.Text = ExternalResourceManager.GetString("PasswordLabel", _languageType);
      this.loginButton.Text = ExternalResourceManager.GetString("LoginButton", _languageType);
      this.manual.Text = ExternalResourceManager.GetString("DocumentationLabel", _languageType);

      //エンド・ユーザ使用許諾書のコンテンツを取得して、画面に設定する
      string strCopyrightFile = Path.Combine(HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["ExtCopyright"]);
      // The result is assigned as raw HTML, so whatever markup the file body holds is rendered as
      // it is.
      divTextCopyright.InnerHtml = StringFormatter.ExtractBodyData(strCopyrightFile);

      string strNotesFile = string.Empty;
      //言語情報判断：もし言語は日本だったら、「日本語」ファイルパスを取得
      if (this._languageType == LanguageType.Japanese)
      {
          Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugProcess, FileName, (int)PositionNo.no23);
          // The Japanese notes file is chosen only for LanguageType.Japanese; every other language
          // shares the English file.
          strNotesFile = Path.Combine(HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["ExtNotesJp"]);
      }
      else
      {
          Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugProcess, FileName, (int)PositionNo.no24);
          strNotesFile = Path.Combine(HttpRuntime.AppDomainAppPath + ConfigurationManager.AppSettings["ExtNotesEn"]);
      }

      //すべての本体コンテンツを取得して、画面に設定する
      this.divTextCaption.InnerHtml = StringFormatter.ExtractBodyData(strNotesFile);

      Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugEnd, FileName, (int)PositionNo.no25);
    }
    #endregion

    #region EventAction
    /// <summary>
    /// 「ログイン」イベント処理
    /// ログインボタン押下時のイベント処理
    /// </summary>      
    protected void btnLogin_Click(object sender, System.EventArgs e)
    {
      // This handler runs on the postback after Page_Load, so _languageType already holds the
      // session language.
      Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugStart, FileName, (int)PositionNo.no30);
      try
      {
        //ログイン開始ログ出力
        string strLogin = ExternalResourceManager.GetString("LoginButton", _languageType);
        string strFuncName = "Login";
        Logger.Information(Logger.LogMode.INFORMATION, Logger.FormatInformation, strLogin, strFuncName);
        // Only the user name is written to the log; the password read below is passed to SendLogin
        // and not logged.
        Logger.Information(Logger.LogMode.USER, Logger.FormatDebugProcess, "Username", userName.Text);
        string strUserID = userName.Text;             //ユーザID
        string strPass = password.Text;               //パスワード
        // SendLogin fills this through its out parameter with the domain of the authenticated
        // account.
        string strDomain = string.Empty;              //ドメイン

        //認証後の処理
        using (PipeClient pclient = new PipeClient()) {                //ログイン認証実行
          // The PipeClient lives only inside the using block, so it is disposed whether the login
          // succeeds, fails or throws.
          uint resultcode = pclient.SendLogin(strUserID, strPass, out strDomain);   //ログイン認証
          // Enum.Parse accepts the numeric text of the code, so a value with no named ResultCode
          // member still parses and, not being Success, takes the failure branch.
          ResultCode result = (ResultCode)Enum.Parse(typeof(ResultCode), resultcode.ToString());
		  //認証が失敗の場合
          if (result != ResultCode.Success) {
			  Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugProcess, FileName, (int)PositionNo.no31);
			  errorFlag.Value = errorFlagLogin;
			  int rtnCode = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
			  // The exception thrown here goes to the catch at the end of this method, which logs
			  // it; errorFlag is already "1", so the page renders again with the login-failed flag
			  // and no redirect.
			  throw new System.ComponentModel.Win32Exception(rtnCode);
          }
		  //認証が成功の場合
          else {
			  Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugProcess, FileName, (int)PositionNo.no32);
			  // The flag is reset to "0" so a value of "1" or "2" left from an earlier post does
			  // not stay on the page.
			  errorFlag.Value = errorFlagNormal;
			  
								// Stored before the redirect so later requests in the same session
								// can read the signed-in account and its domain.
								Session["LoginUserID"] = strUserID;           // ログインユーザ情報取得
								Session["LoginUserDomain"] = strDomain;       // ログインドメイン情報取得

			  //STARTING_KINDが0なら、FBUの画面に遷移

			  string strStartingKind = Session["StartingKind"].ToString();
			  // Only the text "0" leads to the FBU page; any other value, for example "1", goes to
			  // the WUI page. A missing StartingKind entry throws in ToString above and is logged
			  // by the catch, leaving the user on this page.
			  if (string.Compare(strStartingKind, StartingKindFBU) == 0) {
				  Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugProcess, FileName, (int)PositionNo.no33);
				  //FBU画面に遷移する
				  Response.Redirect(UrlFBU, false);
			  }
			  //STARTING_KINDが0以外なら、WUIの画面に遷移
			  else {
				  Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugProcess, FileName, (int)PositionNo.no34);
				  //WUI画面に遷移する
				  Response.Redirect(UrlWUI, false);
			  }
          }
        }

        ExternalResourceManager.GetString("UsernameLabel", _languageType);
      }
      catch (Exception ex)
      {
        // All failures, including a rejected login, end here and are logged with position 35
        // instead of being passed on to ASP.NET.
        Logger.Error(Logger.LogMode.USER, ex, Logger.FormatDebugException, FileName, (int)PositionNo.no35);
      }
      finally
      {
        // Logged on every path, success, failure or exception, with position 36.
        Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugEnd, FileName, (int)PositionNo.no36);
      }
    }
    #endregion
    #endregion
  }
}
