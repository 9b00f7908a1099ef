/*
 * Fills one HTML panel with a server-status document picked by the session language. Page_Load
 * parses the session "Language" value and, on the first request only, calls SetServerStatus, which
 * loads the Japanese or the English file named in the app settings. Failures inside
 * SetServerStatus empty the panel, and failures in Page_Load are logged without being passed on.
 */
using System;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Pelvitia.BackupExec.ApplianceTool.Utilities;

namespace Pelvitia.BackupExec.ApplianceTool.Web {
	/// <summary>
	/// BE15向けBEサーバ表示クラス。
	/// </summary>
	/// <Method Name="Page_Load">BEサーバ表示クラスロードメソッド。</Method>
	/// <Method Name="SetServerStatus">
	/// BEサーバ表示クラスメソッド。
	/// </Method>
	public class FormServer : System.Web.UI.Page {
		#region  私有财产

		/// <summary>日本語情報</summary>
		private LanguageType _lang = LanguageType.Japanese;
		#endregion

		#region  Private アドオン
		#region  私有字段

		/// <summary>
		/// ソースファイル名
		/// </summary>
		private const string FileName = "best_server.aspx.cs";

		#endregion

		/// <summary>
		/// ログ出力位置の値を管理する
		/// </summary>
		private enum PositionNo
		{
			/// <summary>Page_Load_開始</summary>
			no10 = 10,
			/// <summary>Page_Load_SetServerStatus</summary>
			no11 = 11,
			/// <summary>Page_Load_例外</summary>
			no12 = 12,
			/// <summary>Page_Load_終了</summary>
			no13 = 13,
			no14 = 14,
			no15 = 15,
			/// <summary>SetServerStatus_開始</summary>
			no20 = 20,
			/// <summary>SetServerStatus_情報取得処理エラー</summary>
			no21 = 21,
			/// <summary>SetServerStatus_終了</summary>
			no22 = 22,
			no23 = 23,
			no24 = 24,
			no25 = 25,
		}
		#endregion


		#region  Protected Control

		/// <summary>HTML Controls</summary>
		protected HtmlGenericControl divTextCaption;

		#endregion

		#region  Event handling
		/// <summary>
		/// BEサーバー表示画面初期処理
		/// ロード処理により。サーバステータスを設定している
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs e</param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugStart, FileName, (int)PositionNo.no10);
			try {
                // A missing "Language" entry makes ToString throw, and an unknown name makes
                // Enum.Parse throw; both are logged below and SetServerStatus does not run, so the
                // panel stays as the markup left it.
                _lang = (LanguageType)Enum.Parse(typeof(LanguageType), Session["Language"].ToString());
                if (!IsPostBack) {
					// On postbacks the panel's content is not loaded again here.
					Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugProcess, FileName, (int)PositionNo.no11);
					SetServerStatus();
				}
			}
			catch (Exception exception) {
				Logger.Error(Logger.LogMode.USER, exception, Logger.FormatDebugException, FileName, (int)PositionNo.no12);
			}
			finally {
				Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugEnd, FileName, (int)PositionNo.no13);
			}
		}
		#endregion

		#region  Private Method
		/// <summary>
		/// バックアップ用サーバステータスを設定する
		/// </summary>
		private void SetServerStatus()
		{
			Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugStart, FileName, (int)PositionNo.no20);
			try {
				//バックアップ用サーバステータスを取得して、画面に設定する
				string strFile = string.Empty;

				// Only Japanese uses the "ExtServerJp" file; every other language falls to the
				// English setting.
				if (LanguageType.Japanese == _lang) {
					// 日本語の場合
					strFile = Path.Combine(HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["ExtServerJp"]);
				}
				else {
					// 日本語以外の場合
					strFile = Path.Combine(HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["ExtServerEn"]);
				}
				this.divTextCaption.InnerHtml = StringFormatter.ExtractBodyData(strFile);
			}
			catch (Exception exception) {
				// The panel is cleared before the error is logged so a failed read shows an empty
				// panel rather than a partial one.
				this.divTextCaption.InnerHtml = string.Empty;
				Logger.Error(Logger.LogMode.USER, exception, Logger.FormatDebugException, FileName, (int)PositionNo.no21);
			}
			finally {
				Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugEnd, FileName, (int)PositionNo.no22);
			}
		}
		#endregion
	}
}
