/*
 * Builds a tools page from a resource label and an HTML file picked by the session language.
 * Page_Load parses the session "Language" value and, on the first request only, calls SetResource
 * and then SetDownloadLinkInfo. Neither helper catches exceptions, so a failure in either is
 * logged by Page_Load's catch, and any setup not yet done is skipped.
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
	/// BE15向けExtools画面表示クラス
	/// </summary>
	/// <Method Name="Page_Load">ツール画面ロードメソッド。</Method>
	/// <Method Name="SetResource">リソースマネージャー呼出メソッド</Method>
	/// <Method Name="SetDownloadLinkInfo">ダウンロードリンク情報設定メソッド。</Method>
	public class FormTools : System.Web.UI.Page {
		#region  私有财产
		/// <summary>日本語情報</summary>
		private LanguageType _languageType = LanguageType.Japanese;
		#endregion
		#region  私有字段
		/// <summary>
		/// ソースファイル名
		/// </summary>
		private const string Filename = "best_tools.aspx.cs";
		#endregion

		#region  Protected control

		/// <summary>フォーム</summary>
		protected Label RemoteLaunchLabel;
		/// <summary>HTML Controls</summary>
		protected HtmlGenericControl divTextInfo;

		#endregion

		#region  Protected Method
		/// <summary>
		/// リソース文字列を取得して、画面に設定する
		/// </summary>
		protected void SetResource()
		{
			// The same PositionNo value is logged at start and end; the start and end formats tell
			// the two lines apart.
			Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugStart, Filename, (int)PositionNo.SetResource);
			this.RemoteLaunchLabel.Text = ExternalResourceManager.GetString("RemoteLaunchLabel", _languageType);
			Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugEnd, Filename, (int)PositionNo.SetResource);
		}
		#endregion

		#region  Event handling
		/// <summary>
		/// ページ ロード時ハンドル
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs e</param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugStart, Filename, (int)PositionNo.Page_Load);
			try {
                // If the session has no "Language" entry or an unknown name, this throws, and the
                // catch below logs it with position 1002, skipping both helper calls.
                _languageType = (LanguageType)Enum.Parse(typeof(LanguageType), Session["Language"].ToString());
                if (!IsPostBack) {
					Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugProcess, Filename, (int)PositionNo.NoPostBack);
					// SetResource runs first; if it throws, SetDownloadLinkInfo is never reached
					// and the panel keeps its markup content.
					SetResource(); 
					SetDownloadLinkInfo();
				}
			}
			catch (Exception exception) {
				Logger.Error(Logger.LogMode.USER, exception, Logger.FormatDebugException, Filename, (int)PositionNo.Page_Load_Exception);
			}
			finally {
				Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugEnd, Filename, (int)PositionNo.Page_Load);
			}
		}
		#endregion

		#region  私有Method
		/// <summary>
		/// ダウンロードリンク情報を設定
		/// </summary>
		private void SetDownloadLinkInfo()
		{
			Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugStart, Filename, (int)PositionNo.SetDownloadLink);
			string strFile = string.Empty;

			// Any language other than Japanese uses the "ExtToolsEn" file.
			if (LanguageType.Japanese == _languageType) {
				// 日本語の場合
				strFile = Path.Combine(HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["ExtToolsJp"]);
			}
			else {
				// 日本語以外の場合
				strFile = Path.Combine(HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["ExtToolsEn"]);
			}

			// An error reading the file is not caught here; it goes up to Page_Load, and the end
			// log on the next line is then not written.
			divTextInfo.InnerHtml = StringFormatter.ExtractBodyData(strFile);

			Logger.Debug(Logger.LogMode.USER, Logger.FormatDebugEnd, Filename, (int)PositionNo.SetDownloadLink);
		}

		#endregion

		#region Enum
		/// <summary>PositionNo</summary>
		private enum PositionNo {
			/// <summary>Page_Load</summary>
			Page_Load = 1000,
			/// <summary>NoPostBack</summary>
			NoPostBack = 1001,
			/// <summary>Page_Load_Exception</summary>
			Page_Load_Exception = 1002,
			/// <summary>SetDownloadLink</summary>
			SetDownloadLink = 1010,
			/// <summary>SetResource</summary>
			SetResource = 1020,
		}
		#endregion
	}
}
