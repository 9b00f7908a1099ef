using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pelvitia.BackupExec.ApplianceTool.Utilities;
using static Pelvitia.BackupExec.ApplianceTool.Utilities.NicInfo;

using System.Configuration;
using System.Net;
using System.Collections;
using System.IO;
using System.Text;
using System.Threading;
using System.Globalization;

namespace Pelvitia.BackupExec.ApplianceTool.Web
{
    /// <summary>
    /// ネットワーク画面
    /// </summary>
    public partial class FormNetwork : Page
    {

        #region 定数(private)
        /// <summary>
        /// Passed to every Logger call together with a PositionNo value, so each log line records
        /// this file and the exact point in the code that wrote it.
        /// </summary>
        private const string _fileName = "best_network.aspx.cs";
        /// <summary>
        /// 画面表示欄_行番号表示欄ID(_の後に行番号数字を設定して使用)
        /// </summary>
        private const string IdLineNoDisp = "LineNoLabel_";
        /// <summary>
        /// 画面表示欄_IPアドレス表示欄ID(_の後に行番号数字を設定して使用)
        /// </summary>
        private const string IdIpDisp = "IPDisp_";
        /// <summary>
        /// 画面表示欄_サブネットマスク表示欄ID(_の後に行番号数字を設定して使用)
        /// </summary>
        private const string IdNetMaskDisp = "NetMaskDisp_";
        /// <summary>
        /// 画面表示欄_NIC表示表示欄ID(_の後に行番号数字を設定して使用)
        /// </summary>
        private const string IdNICDisplayName = "NICDisplayName_";
        /// <summary>
        /// 画面表示欄_ゲートウェイ表示欄ID(_の後に行番号数字を設定して使用)
        /// </summary>
        private const string IdGatewayDisp = "GatewayDisp_";
        /// <summary>
        /// 画面表示欄_削除ボタン表示ID(_の後に行番号数字を設定して使用)
        /// </summary>
        private const string IdRemoveButton = "RemoveButton_";
        /// <summary>
        /// 非表示欄_表示欄NICID表示ID(_の後に行番号数字を設定して使用)
        /// </summary>
        private const string IdHiddenNicID = "hiddenNicID_";
        /// <summary>
        /// NIC設定数(デフォルト値)
        /// </summary>
        private const uint NicMaxNumDefault = 15;
        /// <summary>
        /// アプライアンスへの説明欄文言有りファイル
        /// </summary>
        private const string NetworkCaptionTopJp = "ExternalFile/network_caption_top_jp.txt";
        /// <summary>
        /// Caption files are paths relative to the application root; GetCaptionFile joins them with
        /// HttpRuntime.AppDomainAppPath, reads them as Shift_JIS and returns an empty string when
        /// the file is absent.
        /// </summary>
        private const string NetworkCaptionTopEn = "ExternalFile/network_caption_top_en.txt";
        private const string NetworkCaptionLowJp = "ExternalFile/network_caption_low_jp.txt";
        private const string NetworkCaptionLowEn = "ExternalFile/network_caption_low_En.txt";
        /// <summary>
        /// Logged in the position-number slot when a caption file cannot be found, because that
        /// branch has no PositionNo of its own.
        /// </summary>
        private const string CaptionFileNotFound = "Caption file not found";

        /// <summary>
        /// FormNetworkURL
        /// </summary>
        private const string FormNetworkURL = "best_network.aspx";

        /// <summary>
        /// IPアドレスデフォルト値
        /// </summary>
        private const string DefaultIPPort = "192.168";
        #endregion

        #region 画面クラス
        /// <summary>
        /// 画面表示欄行番号
        /// </summary>
        private enum DispLineNo
        {
            /// <summary>
            /// Row numbers 1–15 of the display grid; the integer value is appended to the Id
            /// prefixes to build control IDs without zero padding, so line03 with IdIpDisp gives
            /// "IPDisp_3". Row 1 has no remove button; rows 2–15 do.
            /// </summary>
            line01 = 1,
            line02,
            line03,
            line04,
            line05,
            line06,
            line07,
            line08,
            line09,
            line10,
            line11,
            line12,
            line13,
            line14,
            line15,
        }

        /// <summary>
        /// Starts as JP but is set again from Session["Language"] at the top of every Page_Load,
        /// postbacks included, and ASP.NET runs Page_Load before control event handlers, so the
        /// handlers always see the session's language.
        /// </summary>
        private LanguageType _languageType = LanguageType.JP;

        /// <summary>
        /// メッセージ番号(共通)
        /// </summary>
        private enum PositionNo
        {
            /// <summary>
            /// Log position numbers start at 1001 and rise by one, so noN equals 1000 + N; for
            /// example no16 is 1016 and no115 is 1115. They only tag log lines and are not shown to
            /// the user.
            /// </summary>
            no1 = 1001,
            no2,
            no3,
            no4,
            no5,
            no6,
            no7,
            no8,
            no9,
            no10,
            no11,
            no12,
            no13,
            no14,
            no15,
            no16,
            no17,
            no18,
            no19,
            no20,
            no21,
            no22,
            no23,
            no24,
            no25,
            no26,
            no27,
            no28,
            no29,
            no30,
            no31,
            no32,
            no33,
            no34,
            no35,
            no36,
            no37,
            no38,
            no39,
            no40,
            no41,
            no42,
            no43,
            no44,
            no45,
            no46,
            no47,
            no48,
            no49,
            no50,
            no51,
            no52,
            no53,
            no54,
            no55,
            no56,
            no57,
            no58,
            no59,
            no60,
            no61,
            no62,
            no63,
            no64,
            no65,
            no66,
            no67,
            no68,
            no69,
            no70,
            no71,
            no72,
            no73,
            no74,
            no75,
            no76,
            no77,
            no78,
            no79,
            no80,
            no81,
            no82,
            no83,
            no84,
            no85,
            no86,
            no87,
            no88,
            no89,
            no90,
            no91,
            no92,
            no93,
            no94,
            no95,
            no96,
            no97,
            no98,
            no99,
            no100,
            no101,
            no102,
            no103,
            no104,
            no105,
            no106,
            no107,
            no108,
            no109,
            no110,
            no111,
            no112,
            no113,
            no114,
            no115,
        }
        #endregion

        #region Eventハンドラ
        /// <summary>
        /// Pageイベントnクラス
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Each method logs a start and end pair with its own position numbers, and the end
            // entry sits in finally so it is written even when an exception is caught.
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no1);
            try
            {
                //言語リソースファイル格納
                _languageType = (LanguageType)Enum.Parse(typeof(LanguageType), Session["Language"].ToString());

                // On a postback nothing is rebuilt here: the controls keep their posted values and
                // view state, and the event handler that fired does its own redraw.
                if (IsPostBack)
                {
                    //ポストバックの場合、ページ処理は行わない
                }
                else
                {
                    //画面リソースチェンジ処理
                    SetResource();
                    //コントロール初期化
                    InitializeControl();
                    // NIC設定値表示
                    ShowNetworkParameters();
                }
            }
            catch (Exception ex)
            {
                // Only logs; no message is put on the page, so a failure here leaves the controls
                // as the markup and view state made them.
                Logger.Error(Logger.LogMode.RELEASE_MODE, ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no2);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no3);
            }
        }

        /// <summary>
        /// AddButtonが押された際のイベントハンドラ
        /// </summary>
        protected void AddButton_Click(object sender, EventArgs e)
        {
            // Adds a static address to the NIC chosen in the drop-down, after two local checks
            // against addresses reserved in appSettings.
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no4);

            //ログ出力
            string msgOp = ExternalResourceManager.GetString("AddButton", _languageType);
            // The progress message pairs the localized button caption with the tab name so the
            // operation log shows which screen the action came from.
            string msgResult = ExternalResourceManager.GetString("NetworkConfigurationTabThird", _languageType);
            Logger.Information(Logger.LogMode.PROGRESSMESSAGE,
                Logger.FormatInformation, msgOp, msgResult);
            //入力値取得
            string inputIp = IPInput.Text;
            string inputNetMask = NetMaskInput.Text;
            //表示欄から選択対象のNIC名を取得
            string nicName = NICDisplayNameInput.SelectedItem.Text;
            // The drop-down item value is the NIC id as decimal text, written there by
            // ShowNetworkParameters when it listed the unconfigured NICs.
            uint nicId = UInt32.Parse(NICDisplayNameInput.SelectedItem.Value);
            string inputGateway = GatewayInput.Text;
            //入力値ログ出力
            string strSetInfo = string.Format("{0},{1},{2},{3}", inputIp, inputNetMask, nicName, inputGateway);
            Logger.Debug(Logger.LogMode.RELEASE_MODE,
                Logger.FormatDebugParameter, strSetInfo);
            // エラーチェック（入力値のIPアドレスがタッチパネルやSGMonが使用しているIPを含まないIPアドレスであるか）
            if (!checkInputGw(inputIp, ConfigurationManager.AppSettings["IPAddress"]))
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE,
                Logger.FormatDebugProcess, _fileName, (int)PositionNo.no5);
                Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                     Logger.FormatDebugException,
                    ExternalResourceManager.GetString("SetOtherIpAddressMsg", _languageType), (int)PositionNo.no6);
                // The inputs are not cleared on this path, so the user can correct the value and
                // press Add again.
                MessageLabel.Text = ExternalResourceManager.GetString("SetOtherIpAddressMsg", _languageType);
                return;
            }
            // エラーチェック（入力値のデフォルトゲートウェイがタッチパネルやSGMonが使用しているIPと異なるIPであるか）
            // The same rule as above, applied to the gateway against FBUGatewayIP.
            if (!checkInputGw(inputGateway, ConfigurationManager.AppSettings["FBUGatewayIP"]))
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE,
                Logger.FormatDebugProcess, _fileName, (int)PositionNo.no7);
                Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                     Logger.FormatDebugException,
                    ExternalResourceManager.GetString("SetOtherGatewayMsg", _languageType), (int)PositionNo.no8);
                MessageLabel.Text = ExternalResourceManager.GetString("SetOtherGatewayMsg", _languageType);
                return;
            }
            //パイプ通信処理
            try
            {
                //パイプ通信クラス
                const PipeClient.ModeNetworkState mode = PipeClient.ModeNetworkState.Add;
                // The pipe is disposed by the using block before the result code is examined, so
                // every return below happens with the connection already closed.
                uint rc;
                using (PipeClient pipe = new PipeClient())
                {
                    rc = pipe.SendNetworkSetting(inputIp, inputNetMask, nicId, inputGateway, mode);
                }

                // Any code other than RESULT_SUCCESS is turned into a localized text by
                // GetErrorMessage, which picks a specific message for four known codes and a
                // general one otherwise, each with the code in parentheses.
                if (rc != (uint)ResultCode.RESULT_SUCCESS)
                {
                    string errMes = GetErrorMessage(rc);

                    MessageLabel.Text = errMes;
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, errMes, (int)PositionNo.no9);
                    return;
                }

                MessageLabel.Text = string.Empty;
                // Clears the inputs, empties the drop-down and hides rows 2–15, so the redraw
                // after the wait starts from a blank grid.
                InitializeControl();


                // 設定待ち
                Logger.Debug(Logger.LogMode.RELEASE_MODE, string.Format("Wait Start."), new object[0]);
                // The NicSettingWaitTime key must exist, because ToString is called on its value;
                // a missing key throws and the catch below shows the general error message.
                string settingWaitTimeSt = ConfigurationManager.AppSettings["NicSettingWaitTime"].ToString();
                // Eight seconds is used whenever the setting does not parse as an int, for example
                // "abc" gives 8 while "15" gives 15.
                int settingWaitTimeSec = 8;

                int parsedWaitTimeSec;
                if (int.TryParse(settingWaitTimeSt, out parsedWaitTimeSec))
                {
                    settingWaitTimeSec = parsedWaitTimeSec;
                }
                // Blocks the request thread for the whole wait, so the browser gets no response
                // until it ends; 8 becomes 8000 ms, and a negative setting such as -2 gives -2000,
                // which Thread.Sleep rejects with an exception that the catch below reports.
                Thread.Sleep(settingWaitTimeSec * 1000); // NIC設定が完了するまでは必ず待つ
                // The redraw that follows reads the settings again, so it shows what the machine
                // now reports after the wait rather than what was typed.
                Logger.Debug(Logger.LogMode.RELEASE_MODE, string.Format("Wait End."), new object[0]);

                // 最新の設定に更新するので、再取得
                ShowNetworkParameters();
            }
            catch (Exception ex)
            {
                // Any exception from the pipe call, the wait or the redraw ends here with the
                // general message; the setting may already have been sent by then.
                MessageLabel.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
                Logger.Error(Logger.LogMode.RELEASE_MODE,
                    ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no10);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no11);
            }
        }


        /// <summary>
        /// DHCPCheckチェック状態が変わった際のイベントハンドラ
        /// </summary>
        protected void DHCPCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Turning the checkbox on switches the chosen NIC to DHCP through the pipe; turning it
            // off sends nothing.
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no12);

            // When the box is unchecked only the message area is cleared and the handler returns
            // before the try block.
            if (!DHCPCheck.Checked)
            {
                MessageLabel.Text = string.Empty;
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no106);
                return;
            }

            //ログ出力
            string msgOp = ExternalResourceManager.GetString("UseDHCPLabel", _languageType);
            string msgResult = ExternalResourceManager.GetString("NetworkConfigurationTabThird", _languageType);
            Logger.Information(Logger.LogMode.PROGRESSMESSAGE,
                Logger.FormatInformation, msgOp, msgResult);
            //パラメータ取得
            string strIpAddress = string.Empty;
            string strNetMask = string.Empty;
            string nicName = NICDisplayNameInput.SelectedItem.Text;
            uint nicId = UInt32.Parse(NICDisplayNameInput.SelectedItem.Value);
            string strDefaultGW = string.Empty;
            //パラメータログ出力
            string strDHCPChange = string.Format("{0},{1},{2},{3}", strIpAddress, strNetMask, nicName, strDefaultGW);
            Logger.Debug(Logger.LogMode.RELEASE_MODE,
                Logger.FormatDebugParameter, strDHCPChange);
            //パイプ通信処理
            try
            {
                //パイプ通信クラス
                const PipeClient.ModeNetworkState mode = PipeClient.ModeNetworkState.UseDHCP;
                uint rc;
                using (PipeClient pipe = new PipeClient())
                {
                    // Same pipe call as Add, with the mode being the only other difference besides
                    // the empty address fields.
                    rc = pipe.SendNetworkSetting(strIpAddress, strNetMask, nicId, strDefaultGW, mode);
                }

                if (rc != (uint)ResultCode.RESULT_SUCCESS)
                {
                    // On failure the box is unchecked again so the page does not show DHCP as
                    // applied when it was refused.
                    DHCPCheck.Checked = false;
                    string errMes = GetErrorMessage(rc);

                    MessageLabel.Text = errMes;
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, errMes, (int)PositionNo.no13);
                    return;
                }

                MessageLabel.Text = string.Empty;
                // On success the same reset, wait and redraw sequence as in AddButton_Click
                // follows, reading the same NicSettingWaitTime setting.
                InitializeControl();

                // 設定待ち
                Logger.Debug(Logger.LogMode.RELEASE_MODE, string.Format("Wait Start."), new object[0]);
                // As in the Add path, the key must exist; a non-numeric value falls back to 8
                // seconds.
                string settingWaitTimeSt = ConfigurationManager.AppSettings["NicSettingWaitTime"].ToString();
                int settingWaitTimeSec = 8;

                int parsedWaitTimeSec;
                if (int.TryParse(settingWaitTimeSt, out parsedWaitTimeSec))
                {
                    settingWaitTimeSec = parsedWaitTimeSec;
                }
                // The request thread sleeps for the configured number of seconds before the
                // settings are read again.
                Thread.Sleep(settingWaitTimeSec * 1000); // NIC設定が完了するまでは必ず待つ
                Logger.Debug(Logger.LogMode.RELEASE_MODE, string.Format("Wait End."), new object[0]);

                // 最新の設定に更新するので、再取得
                ShowNetworkParameters();
            }
            catch (Exception ex)
            {
                // Any exception here shows the general contact-administrator message and is logged
                // with this handler's position number.
                MessageLabel.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
                Logger.Error(Logger.LogMode.RELEASE_MODE,
                    ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no14);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no15);
            }
        }

        /// <summary>
        /// 既存NICを削除する際のイベントハンドラ
        /// </summary>
        protected void RemoveButton_Click(object sender, EventArgs e)
        {
            // Shared handler for the remove buttons of rows 2–15; the row is found from the ID of
            // the button that raised the event.
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no16);

            //ログ出力
            string msgStr = ExternalResourceManager.GetString("RemoveButton", _languageType);
            // The log entry carries the sender's control ID, so the operation log shows which
            // row's button was pressed.
            string msgResult = ExternalResourceManager.GetString("RemoveButton", _languageType) + " " + ((Button)sender).ID.ToString();
            Logger.Information(Logger.LogMode.PROGRESSMESSAGE,
                Logger.FormatInformation, msgStr, msgResult);
            //Removeボタン処理
            try
            {
                Button sendButton = (Button)sender;
                string setterButtonId = sendButton.ID;

                DispLineNo dispLine;
                // Each remove button is compared by ID to find its row; row 1 has no remove
                // button, and a sender matching none of these returns without any request, though
                // finally still logs.
                if (setterButtonId == RemoveButton_2.ID)
                {
                    dispLine = DispLineNo.line02;
                }
                else if (setterButtonId == RemoveButton_3.ID)
                {
                    dispLine = DispLineNo.line03;
                }
                else if (setterButtonId == RemoveButton_4.ID)
                {
                    dispLine = DispLineNo.line04;
                }
                else if (setterButtonId == RemoveButton_5.ID)
                {
                    dispLine = DispLineNo.line05;
                }
                else if (setterButtonId == RemoveButton_6.ID)
                {
                    dispLine = DispLineNo.line06;
                }
                else if (setterButtonId == RemoveButton_7.ID)
                {
                    dispLine = DispLineNo.line07;
                }
                else if (setterButtonId == RemoveButton_8.ID)
                {
                    dispLine = DispLineNo.line08;
                }
                else if (setterButtonId == RemoveButton_9.ID)
                {
                    dispLine = DispLineNo.line09;
                }
                else if (setterButtonId == RemoveButton_10.ID)
                {
                    dispLine = DispLineNo.line10;
                }
                else if (setterButtonId == RemoveButton_11.ID)
                {
                    dispLine = DispLineNo.line11;
                }
                else if (setterButtonId == RemoveButton_12.ID)
                {
                    dispLine = DispLineNo.line12;
                }
                else if (setterButtonId == RemoveButton_13.ID)
                {
                    dispLine = DispLineNo.line13;
                }
                else if (setterButtonId == RemoveButton_14.ID)
                {
                    dispLine = DispLineNo.line14;
                }
                else if (setterButtonId == RemoveButton_15.ID)
                {
                    dispLine = DispLineNo.line15;
                }
                else
                {
                    return;
                }

                // Must run before InitializeControl: DeleteDispAreaText reads the row's IP, mask,
                // NIC name, gateway and hidden NIC id from the controls, and InitializeControl
                // clears them.
                DeleteDispAreaText(dispLine);
                // When the removal succeeded, DeleteDispAreaText has already called
                // Response.Redirect without ending the request, so this reset and redraw still run
                // before the browser follows the redirect to a fresh, non-postback load.
                InitializeControl();
                ShowNetworkParameters();
            }
            catch (Exception ex)
            {
                // Exceptions raised inside DeleteDispAreaText are caught there, so this catch
                // mainly sees failures from the reset and redraw.
                MessageLabel.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
                Logger.Error(Logger.LogMode.RELEASE_MODE,
                    ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no17);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no18);
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Language Resource切替処理
        /// </summary>
        private void SetResource()
        {
            // Fills every fixed caption from ExternalResourceManager for the current language,
            // numbers the rows and labels the remove buttons, and loads the two HTML caption
            // blocks.
            try
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no19);
                //拡張DLLからのリソース取得処理

                //画面固定部品
                DHCPLabel.Text = ExternalResourceManager.GetString("UseDHCPLabel", _languageType);
                IPLabel.Text = ExternalResourceManager.GetString("IPAddressTextbox", _languageType);
                NetMaskLabel.Text = ExternalResourceManager.GetString("NetMaskTextbox", _languageType);
                NICLabel.Text = ExternalResourceManager.GetString("NICTextbox", _languageType);
                GatewayLabel.Text = ExternalResourceManager.GetString("GatewayTextbox", _languageType);
                AddButton.Text = ExternalResourceManager.GetString("AddButton", _languageType);
                AppliedConfigLabel.Text = ExternalResourceManager.GetString("AppliedConfigurationLabel", _languageType);
                DescriptionNetworkLabel.Text = ExternalResourceManager.GetString("DescriptionNetworkLabel", _languageType);

                //表示部品の行番号テキスト
                for (int lineCnt = (int)DispLineNo.line01; lineCnt <= NicMaxNumDefault; lineCnt++)
                {
                    Label lineNoLabel = (Label)DisplayAreaPanel.FindControl(IdLineNoDisp + lineCnt.ToString());
                    // A missing label ends the whole method, so the remove-button captions, the
                    // caption files and the note texts after it are not set either.
                    if (lineNoLabel == null)
                    {
                        Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no20);
                        Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                            Logger.FormatDebugException, _fileName, (int)PositionNo.no21);
                        return;
                    }
                    lineNoLabel.Text = "#" + lineCnt.ToString().PadLeft(2, '0') + ":";
                }
                //表示部品の削除ボタン
                for (int lineCnt = (int)DispLineNo.line02; lineCnt <= NicMaxNumDefault; lineCnt++)
                {
                    Button removeButton = (Button)DisplayAreaPanel.FindControl(IdRemoveButton + lineCnt.ToString());
                    if (removeButton == null)
                    {
                        Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no22);
                        Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                            Logger.FormatDebugException, _fileName, (int)PositionNo.no23);
                        return;
                    }
                    removeButton.Text = ExternalResourceManager.GetString("RemoveButton", _languageType);
                }

                // Every language other than JP gets the English caption files.
                if (_languageType == LanguageType.JP)
                {
                    // 表示用説明文言（日本語）
                    TopInformationArea.InnerHtml = GetCaptionFile(NetworkCaptionTopJp);
                    // The file text is assigned to InnerHtml, so it is rendered as markup rather
                    // than encoded text; a missing file gives an empty block.
                    LowInformationArea.InnerHtml = GetCaptionFile(NetworkCaptionLowJp);
                }
                else
                {
                    // 表示用説明文言（英語）
                    TopInformationArea.InnerHtml = GetCaptionFile(NetworkCaptionTopEn);
                    LowInformationArea.InnerHtml = GetCaptionFile(NetworkCaptionLowEn);
                }
                NoteLabel.Text = ExternalResourceManager.GetString("NoteNetconfigLabel", _languageType);
                // The second note label is hidden on every first load.
                NoteLabel2.Visible = false;
            }
            catch (Exception ex)
            {
                MessageLabel.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
                Logger.Error(Logger.LogMode.RELEASE_MODE,
                    ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no24);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no25);
            }
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeControl()
        {
            // Puts the whole form in its starting state; it leaves the drop-down empty, and
            // ShowNetworkParameters must run afterwards to refill it and to decide whether the add
            // area stays enabled.
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no26);
            //画面入力値を初期化
            IPInput.Text = string.Empty;
            NetMaskInput.Text = string.Empty;
            // After this clear, SelectedItem on the drop-down is null until ShowNetworkParameters
            // adds the unconfigured NICs again.
            NICDisplayNameInput.Items.Clear();
            GatewayInput.Text = string.Empty;
            //画面下部入力欄部品の初期化
            IPInput.Enabled = true;
            NetMaskInput.Enabled = true;
            NICDisplayNameInput.Enabled = true;
            GatewayInput.Enabled = true;
            DHCPCheck.Enabled = true;
            AddButton.Enabled = true;
            // Leaves the DHCP box unchecked after every reset, including just after DHCP was
            // applied, since the box starts a request rather than showing the NIC's current mode.
            DHCPCheck.Checked = false;
            AddButton.Enabled = true;
            //画面表示テキスト欄の第1行目を初期化
            InitDispAreaTextbox(DispLineNo.line01);
            ChangeDispAreaEnable(DispLineNo.line01, true);
            //画面表示テキスト欄の第2～第15行を初期化
            for (int i = (int)DispLineNo.line02; i <= NicMaxNumDefault; i++)
            {
                // Enum.Parse accepts the numeric text, so "2" becomes line02 and "15" becomes
                // line15.
                DispLineNo targetLine = (DispLineNo)Enum.Parse(typeof(DispLineNo), i.ToString());
                InitDispAreaTextbox(targetLine);
                // Hidden rows are shown again only by ShowNetworkParameters, one per NIC it places
                // in the grid.
                ChangeDispAreaVisible(targetLine, false);
            }

            //カーソルをIPAddressに当てる
            IPInput.Focus();
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no27);
        }

        /// <summary>
        /// 入力欄の有効状態を変更する
        /// </summary>
        /// <param name="propertyFlag">画面部品の有効状態</param>
        private void ChangeStateInputArea(bool propertyFlag)
        {
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no28);
            // Enables or disables the whole add area at once, DHCP checkbox included;
            // ShowNetworkParameters uses it to lock the area when no NIC is free or the grid is
            // full.
            IPInput.Enabled = propertyFlag;
            NetMaskInput.Enabled = propertyFlag;
            NICDisplayNameInput.Enabled = propertyFlag;
            GatewayInput.Enabled = propertyFlag;
            DHCPCheck.Enabled = propertyFlag;
            AddButton.Enabled = propertyFlag;
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no29);
        }

        /// <summary>
        /// 画面表示テキスト部品変更処理
        /// </summary>
        /// <param name="lineNo">変更対象行番号</param>
        private void InitDispAreaTextbox(DispLineNo lineNo)
        {
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no30);

            // Builds this row's control IDs, for example "IPDisp_4" and "hiddenNicID_4" for
            // line04; the text boxes are looked up in DisplayAreaPanel and the hidden NIC id in
            // HiddenPanel.
            string scrIpDisp = IdIpDisp + (int)lineNo;
            string scrNetMaskDisp = IdNetMaskDisp + (int)lineNo;
            string scrNICDisplayName = IdNICDisplayName + (int)lineNo;
            string scrGatewayDisp = IdGatewayDisp + (int)lineNo;
            string scrHiddenNicID = IdHiddenNicID + (int)lineNo;
            try
            {
                TextBox ipAddressDisp = (TextBox)DisplayAreaPanel.FindControl(scrIpDisp);
                // A missing control stops the method, so the controls of this row after it keep
                // their previous contents.
                if (ipAddressDisp == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no31);
                    return;
                }
                ipAddressDisp.Text = string.Empty;

                //サブネットマスク表・示欄初期化
                TextBox netMaskDispTextbox = (TextBox)DisplayAreaPanel.FindControl(scrNetMaskDisp);
                if (netMaskDispTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no32);
                    return;
                }
                netMaskDispTextbox.Text = string.Empty;

                //NIC表示欄初期化
                TextBox nicDispTextbox = (TextBox)DisplayAreaPanel.FindControl(scrNICDisplayName);
                if (nicDispTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no33);
                    return;
                }
                nicDispTextbox.Text = string.Empty;

                //デフォルトゲートウェイ表示欄初期化
                TextBox gatewayDispTextbox = (TextBox)DisplayAreaPanel.FindControl(scrGatewayDisp);
                if (gatewayDispTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no34);
                    return;
                }
                gatewayDispTextbox.Text = string.Empty;

                //NICID非表示欄初期化
                HiddenField hiddenNicIDTextbox = (HiddenField)HiddenPanel.FindControl(scrHiddenNicID);
                if (hiddenNicIDTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no35);
                    return;
                }
                // Emptying the hidden NIC id means a row must be filled again by SetDispAreaText
                // before its remove button can work, since DeleteDispAreaText parses this value as
                // a number.
                hiddenNicIDTextbox.Value = string.Empty;
            }
            catch (Exception ex)
            {
                MessageLabel.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
                Logger.Error(Logger.LogMode.RELEASE_MODE,
                    ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no36);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no37);
            }
        }

        /// <summary>
        /// 画面表示テキスト部品変更処理
        /// </summary>
        /// <param name="lineNo">変更対象行番号</param>
        /// <param name="propertyFlag">画面部品の表示状態</param>
        private void ChangeDispAreaVisible(DispLineNo lineNo, bool propertyFlag)
        {
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no38);

            // Unlike InitDispAreaTextbox, this also covers the row-number label and the remove
            // button, which are the parts that make a row appear or disappear.
            string scrLineNoDisp = IdLineNoDisp + (int)lineNo;
            string scrIpDisp = IdIpDisp + (int)lineNo;
            string scrNetMaskDisp = IdNetMaskDisp + (int)lineNo;
            string scrNICDisplayName = IdNICDisplayName + (int)lineNo;
            string scrGatewayDisp = IdGatewayDisp + (int)lineNo;
            string scrRemoveButton = IdRemoveButton + (int)lineNo;

            try
            {
                Label lineNoDispLabel = (Label)DisplayAreaPanel.FindControl(scrLineNoDisp);
                if (lineNoDispLabel == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no39);
                    return;
                }
                // Each control is handled in turn; if one is not found the method returns, leaving
                // the controls before it changed and those after it untouched.
                lineNoDispLabel.Visible = propertyFlag;

                //IPアドレス表示欄
                TextBox ipAddressDisp = (TextBox)DisplayAreaPanel.FindControl(scrIpDisp);
                if (ipAddressDisp == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no40);
                    return;
                }
                ipAddressDisp.Visible = propertyFlag;

                //サブネットマスク表示欄
                TextBox netMaskDispTextbox = (TextBox)DisplayAreaPanel.FindControl(scrNetMaskDisp);
                if (netMaskDispTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no41);
                    return;
                }
                netMaskDispTextbox.Visible = propertyFlag;

                //NIC表示欄
                TextBox nicDispTextbox = (TextBox)DisplayAreaPanel.FindControl(scrNICDisplayName);
                if (nicDispTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no42);
                    return;
                }
                nicDispTextbox.Visible = propertyFlag;

                //NIC IDＤデフォルトゲートウェイ表示欄
                TextBox gatewayDispTextbox = (TextBox)DisplayAreaPanel.FindControl(scrGatewayDisp);
                if (gatewayDispTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no43);
                    return;
                }
                gatewayDispTextbox.Visible = propertyFlag;

                // Row 1 has no remove button, so the lookup is skipped there instead of failing.
                if (lineNo != DispLineNo.line01)
                {
                    // Looked up as a plain Control because only Visible is changed.
                    Control removeButton = DisplayAreaPanel.FindControl(scrRemoveButton);
                    if (removeButton == null)
                    {
                        Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                            Logger.FormatDebugException, _fileName, (int)PositionNo.no44);
                        return;
                    }
                    removeButton.Visible = propertyFlag;
                }
            }
            catch (Exception ex)
            {
                MessageLabel.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
                Logger.Error(Logger.LogMode.RELEASE_MODE,
                    ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no45);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no46);
            }
        }

        /// <summary>
        /// 画面表示テキスト部品変更処理
        /// </summary>
        /// <param name="lineNo">変更対象行番号</param>
        /// <param name="propertyFlag">画面部品の有効状態</param>
        /// <remarks>
        /// Visibleの状態は変更しない
        /// </remarks>
        private void ChangeDispAreaEnable(DispLineNo lineNo, bool propertyFlag)
        {
            // Changes only Enabled; the row's visibility and text are left as they are.
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no47);

            string scrIpDisp = IdIpDisp + (int)lineNo;
            string scrNetMaskDisp = IdNetMaskDisp + (int)lineNo;
            string scrNICDisplayName = IdNICDisplayName + (int)lineNo;
            string scrGatewayDisp = IdGatewayDisp + (int)lineNo;
            string scrRemoveButton = IdRemoveButton + (int)lineNo;

            try
            {
                TextBox ipAddressDisp = (TextBox)DisplayAreaPanel.FindControl(scrIpDisp);
                if (ipAddressDisp == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no48);
                    return;
                }
                // The controls are looked up in the same order as in the other row methods, and a
                // missing one returns early with the rest unchanged.
                ipAddressDisp.Enabled = propertyFlag;

                //サブネットマスク表示欄
                TextBox netMaskDispTextbox = (TextBox)DisplayAreaPanel.FindControl(scrNetMaskDisp);
                if (netMaskDispTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no49);
                    return;
                }
                netMaskDispTextbox.Enabled = propertyFlag;

                //NIC表示欄
                TextBox nicDispTextbox = (TextBox)DisplayAreaPanel.FindControl(scrNICDisplayName);
                if (nicDispTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no50);
                    return;
                }
                nicDispTextbox.Enabled = propertyFlag;

                //NIC IDＤデフォルトゲートウェイ表示欄
                TextBox gatewayDispTextbox = (TextBox)DisplayAreaPanel.FindControl(scrGatewayDisp);
                if (gatewayDispTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no51);
                    return;
                }
                gatewayDispTextbox.Enabled = propertyFlag;

                // As with visibility, row 1 has no remove button, so the lookup is skipped for
                // line01.
                if (lineNo != DispLineNo.line01)
                {
                    Button removeButton = (Button)DisplayAreaPanel.FindControl(scrRemoveButton);
                    if (removeButton == null)
                    {
                        Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                            Logger.FormatDebugException, _fileName, (int)PositionNo.no52);
                        return;
                    }
                    removeButton.Enabled = propertyFlag;
                }
            }
            catch (Exception ex)
            {
                MessageLabel.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
                Logger.Error(Logger.LogMode.RELEASE_MODE,
                    ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no53);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no54);
            }
        }

        /// <summary>
        /// NIC設定値のテキスト表示
        /// </summary>
        private void ShowNetworkParameters()
        {
            // Reads the machine's NIC settings, sorts them into states, fills the grid and the
            // drop-down, rewrites the RDP files for the first user-configured row, and decides
            // whether the add area is usable.
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no55);
            try
            {
                List<NetworkSetting> networkSettings = new List<NetworkSetting>();

                //コントロールパネル情報を取得
                SettingManager.GetNetworkSetting(ref networkSettings);

                // NicMaxNumber must be present and must parse as an unsigned number; otherwise
                // UInt32.Parse throws and the rest of the redraw is skipped.
                uint maxNicNumber = UInt32.Parse(ConfigurationManager.AppSettings["NicMaxNumber"]);
                string fBUGatewayIP = ConfigurationManager.AppSettings["FBUGatewayIP"];
                string touchPanelIpAddress = ConfigurationManager.AppSettings["IPAddress"];

                //コントロールパネルのNIC情報を状態別に分類する
                ArrayList nicArrayList = new ArrayList();
                bool isTouchPanelIpRegistered = false;
                // Each setting gets the first state that matches: IP equal to appSettings
                // "IPAddress" gives best, gateway equal to "FBUGatewayIP" gives fbu, any other
                // non-empty IP gives configured, and an empty IP gives unconfigured. A setting
                // matching both of the first two is therefore best.
                foreach (NetworkSetting setting in networkSettings)
                {
                    if (setting.IP == touchPanelIpAddress)
                    {
                        //タッチパネル登録状態の場合
                        nicArrayList.Add(new NetworkData(0, ConfigureState.best, setting));
                        isTouchPanelIpRegistered = true;
                    }
                    else if (setting.GateWay == fBUGatewayIP)
                    {
                        //sgmon対象NIC登録状態の場合
                        nicArrayList.Add(new NetworkData(0, ConfigureState.fbu, setting));
                        // A fbu entry also counts as registered, so when one exists no placeholder
                        // row is added below.
                        isTouchPanelIpRegistered = true;
                    }
                    else if (setting.IP != string.Empty)
                    {
                        //ユーザー登録状態の場合
                        nicArrayList.Add(new NetworkData(0, ConfigureState.configured, setting));
                    }
                    else
                    {
                        //リスト表示対象外（未登録の場合）
                        nicArrayList.Add(new NetworkData(0, ConfigureState.unconfigured, setting));
                    }
                }
                //タッチパネルが未登録の場合、NICに情報を登録する
                if (!isTouchPanelIpRegistered)
                {
                    // When neither a best nor a fbu entry was found, a best entry with empty
                    // address texts is added, so one row in the grid is reserved even though it
                    // shows blank values.
                    NetworkSetting touchNetSetting = new NetworkSetting(string.Empty, string.Empty, 8, string.Empty, string.Empty);
                    nicArrayList.Add(new NetworkData(0, ConfigureState.best, touchNetSetting));
                }
                //LINQでコントロールパネルのNIC情報項目を並び替えて表示する。
                NetworkData[] nicArray = (NetworkData[])nicArrayList.ToArray(typeof(NetworkData));
                // Rows follow the numeric order of the ConfigureState values and then ascending
                // NicID, so within one state NIC 2 is listed before NIC 5.
                nicArray = nicArray.OrderBy(n => n.State).ThenBy(n => n.NetworkSetting.NicID).ToArray();

                //並び順
                uint orderKey = 0;
                // Sort keys 0, 1, 2 and so on are stored in the order just produced.
                foreach (NetworkData data in nicArray)
                {
                    data.SortKey = orderKey;
                    orderKey++;
                }

                //状態別に分類した内容に応じて情報表示、非表示を行う
                uint maxSetNic = 0;
                // The number of rows used is the smaller of NicMaxNumber and 15, so a setting of
                // 20 gives 15 and a setting of 4 gives 4; 0 shows no rows and, through the checks
                // below, leaves the add area disabled.
                if (maxNicNumber < NicMaxNumDefault)
                {
                    Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no56);
                    maxSetNic = maxNicNumber;
                }
                else
                {
                    Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no57);
                    maxSetNic = NicMaxNumDefault;
                }

                int lineNo = 0;
                bool isIpModeFunctionChanged = false;

                foreach (NetworkData setting in nicArray)
                {
                    // Entries that are not unconfigured take rows 1, 2, 3 and so on in sorted
                    // order until maxSetNic rows are used; any further such entries are neither
                    // shown nor listed in the drop-down.
                    if (setting.State != ConfigureState.unconfigured && lineNo + 1 <= maxSetNic)
                    {
                        lineNo++;
                        //テキスト欄に値を設定する
                        SetDispAreaText(setting.NetworkSetting.IP, setting.NetworkSetting.NetMask,
                            setting.NetworkSetting.DisplayName, setting.NetworkSetting.GateWay, setting.NetworkSetting.NicID, (DispLineNo)Enum.Parse(typeof(DispLineNo), lineNo.ToString()));

                        // Both branches make the row visible; they differ only in that a
                        // configured row may also trigger the RDP file rewrite.
                        if (setting.State == ConfigureState.best || setting.State == ConfigureState.fbu)
                        {
                            //DHCP変更不可部品に変更を行う
                            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no58);
                            ChangeDispAreaVisible((DispLineNo)Enum.Parse(typeof(DispLineNo), lineNo.ToString()), true);
                        }
                        else
                        {
                            //DHCP変更可能部品に変更を行う
                            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no59);
                            ChangeDispAreaVisible((DispLineNo)Enum.Parse(typeof(DispLineNo), lineNo.ToString()), true);
                            // The rewrite is attempted for configured rows until one succeeds for
                            // all five files; after that no later row is tried, and if every
                            // attempt fails each configured row is tried.
                            if (!isIpModeFunctionChanged)
                            {
                                //b_netmode.exe相当の処理を行う
                                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no60);
                                // FunctionExternalFile reads the IP from this row's text box,
                                // which SetDispAreaText filled just above, so the two calls must
                                // stay in this order.
                                if (FunctionExternalFile((DispLineNo)Enum.Parse(typeof(DispLineNo), lineNo.ToString())))
                                {
                                    Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no61);
                                    isIpModeFunctionChanged = true;
                                }
                            }
                        }
                    }
                    else if (setting.State == ConfigureState.unconfigured)
                    {
                        //未設定状態のNICは追加登録画面の選択対象リストに表示
                        NICDisplayNameInput.Items.Add(new ListItem(setting.NetworkSetting.DisplayName, setting.NetworkSetting.NicID.ToString()));
                    }
                }

                // The add area is disabled when no NIC is free, or when the shown rows have
                // reached maxSetNic even if free NICs remain; for example with maxSetNic 4 and
                // four rows filled it stays disabled.
                if (NICDisplayNameInput.Items.Count == 0)
                {
                    //NIC追加選択リストが空である場合は、NIC追加部品を無効にする
                    Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no62);
                    ChangeStateInputArea(false);
                }
                else if (lineNo >= maxSetNic)
                {
                    //既存登録済みNICで画面表示数に達している場合は、NIC追加部品を無効にする
                    Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no63);
                    ChangeStateInputArea(false);
                }
                else
                {
                    //NIC追加が可能な場合、NIC追加部品を有効にする
                    Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no64);
                    ChangeStateInputArea(true);
                }
                //コントロールパネル情報をログ出力
                string allNICInfo;
                string headerLine;
                string nicLines;
                {
                    // Builds one debug entry with a localized header and one line per entry in
                    // nicArray, including unconfigured NICs and any placeholder row.
                    allNICInfo = string.Empty;
                    {
                        headerLine = string.Empty;
                        {
                            nicLines = string.Empty;
                            //ログ出力_(コントロールパネルNIC設定情報表示処理)
                            headerLine = string.Format("\r\n    {0},{1},{2},{3}"
                                    , ExternalResourceManager.GetString("IPAddressTextbox", _languageType)
                                    , ExternalResourceManager.GetString("NetMaskTextbox", _languageType)
                                    , ExternalResourceManager.GetString("NICTextbox", _languageType)
                                    , ExternalResourceManager.GetString("GatewayTextbox", _languageType));
                            allNICInfo = headerLine;

                            foreach (NetworkData setting in nicArray)
                            {
                                nicLines = string.Format("\r\n    {0},{1},{2},{3}"
                                           , setting.NetworkSetting.IP
                                           , setting.NetworkSetting.NetMask
                                           , setting.NetworkSetting.DisplayName
                                           , setting.NetworkSetting.GateWay);
                                allNICInfo += nicLines;
                            }
                            // The text is passed as an argument to "{0}" rather than as the format
                            // itself, so braces inside NIC names cannot be read as format items.
                            Logger.Debug(Logger.LogMode.RELEASE_MODE, "{0}", allNICInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only logs; whatever rows were filled before the failure stay on the page and the
                // add area keeps its previous enabled state.
                Logger.Error(Logger.LogMode.RELEASE_MODE,
                    ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no65);

            }
            finally
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no66);
            }
        }


        /// <summary>
        /// 画面表示テキスト部品への登録処理
        /// </summary>
        /// <param name="ip">IP設定値</param>
        /// <param name="netmask">NETMASK設定値</param>
        /// <param name="nicDispName">NIC DISPLAYNAME設定値</param>
        /// <param name="gateway">Gateway設定値</param>
        /// <param name="nicId">ID番号</param>
        /// <param name="lineNo">画面設定行番号</param>
        private void SetDispAreaText(string ip, string netmask, string nicDispName, string gateway, uint nicId, DispLineNo lineNo)
        {
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no67);

            // The same ID scheme as the other row methods: the row number is appended to each
            // prefix.
            string scrIpDisp = IdIpDisp + (int)lineNo;
            string scrNetMaskDisp = IdNetMaskDisp + (int)lineNo;
            string scrNICDisplayName = IdNICDisplayName + (int)lineNo;
            string scrGatewayDisp = IdGatewayDisp + (int)lineNo;
            string scrHiddenNicID = IdHiddenNicID + (int)lineNo;

            try
            {
                //IPアドレス設定
                TextBox ipAddressDisp = (TextBox)DisplayAreaPanel.FindControl(scrIpDisp);
                // A missing control returns early, leaving later fields of the row and its hidden
                // NIC id as they were.
                if (ipAddressDisp == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no68);
                    return;
                }
                ipAddressDisp.Text = ip;

                //サブネットマスク表示欄設定
                TextBox netMaskDispTextbox = (TextBox)DisplayAreaPanel.FindControl(scrNetMaskDisp);
                if (netMaskDispTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no69);
                    return;
                }
                netMaskDispTextbox.Text = netmask;

                //NIC表示欄設定
                TextBox nicDispTextbox = (TextBox)DisplayAreaPanel.FindControl(scrNICDisplayName);
                if (nicDispTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no70);
                    return;
                }
                nicDispTextbox.Text = nicDispName;

                //NIC IDＤデフォルトゲートウェイ表示欄設定
                TextBox gatewayDispTextbox = (TextBox)DisplayAreaPanel.FindControl(scrGatewayDisp);
                if (gatewayDispTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no71);
                    return;
                }
                gatewayDispTextbox.Text = gateway;

                //NICID（非表示）を設定
                HiddenField hiddenNicIDTextbox = (HiddenField)HiddenPanel.FindControl(scrHiddenNicID);
                if (hiddenNicIDTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no72);
                    return;
                }
                // The NIC id is stored in a hidden field so that a later postback from this row's
                // remove button can send it back through DeleteDispAreaText.
                hiddenNicIDTextbox.Value = nicId.ToString();
            }
            catch (Exception ex)
            {
                MessageLabel.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
                Logger.Error(Logger.LogMode.RELEASE_MODE,
                    ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no73);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no74);
            }
        }

        /// <summary>
        /// 画面表示テキスト部品消去処理
        /// </summary>
        /// <param name="lineNo">削除対象の行番号</param>
        private void DeleteDispAreaText(DispLineNo lineNo)
        {
            // Sends a Remove request built from the values that the given row shows on the page,
            // then redirects to the page on success.
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no75);

            string scrIpDisp = IdIpDisp + (int)lineNo;
            string scrNetMaskDisp = IdNetMaskDisp + (int)lineNo;
            string scrNICDisplayName = IdNICDisplayName + (int)lineNo;
            string scrGatewayDisp = IdGatewayDisp + (int)lineNo;
            string scrHiddenNicID = IdHiddenNicID + (int)lineNo;

            try
            {
                TextBox ipAddressDisp = (TextBox)DisplayAreaPanel.FindControl(scrIpDisp);
                if (ipAddressDisp == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no76);
                    return;
                }
                // The values come from the posted-back controls of this row, so they are what the
                // page showed when the remove button was pressed.
                string targetIpAdd = ipAddressDisp.Text;

                //サブネットマスク表示欄
                TextBox netMaskDispTextbox = (TextBox)DisplayAreaPanel.FindControl(scrNetMaskDisp);
                if (netMaskDispTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no77);
                    return;
                }
                string targetNetMask = netMaskDispTextbox.Text;

                //NIC表示欄
                TextBox nicDispTextbox = (TextBox)DisplayAreaPanel.FindControl(scrNICDisplayName);
                if (nicDispTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no78);
                    return;
                }
                string targetNetAdpNames = nicDispTextbox.Text;

                //NIC IDＤデフォルトゲートウェイ表示欄
                TextBox gatewayDispTextbox = (TextBox)DisplayAreaPanel.FindControl(scrGatewayDisp);
                if (gatewayDispTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no79);
                    return;
                }
                string targetDefaultGW = gatewayDispTextbox.Text;

                //NICID表示欄
                HiddenField hiddenNicIDTextbox = (HiddenField)HiddenPanel.FindControl(scrHiddenNicID);
                if (hiddenNicIDTextbox == null)
                {
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, _fileName, (int)PositionNo.no80);
                    return;
                }
                // An empty or non-numeric hidden value, such as one left blank by
                // InitDispAreaTextbox, makes UInt32.Parse throw, and the catch below shows the
                // general error message.
                uint nicId = UInt32.Parse(hiddenNicIDTextbox.Value);

                string strParam = string.Format("{0},{1},{2},{3}", targetIpAdd, targetNetMask, targetNetAdpNames, targetDefaultGW);
                Logger.Debug(Logger.LogMode.RELEASE_MODE,
                    Logger.FormatDebugParameter, strParam);
                //コントロールパネルの設定を行うパイプのプログラムを呼び出す
                const PipeClient.ModeNetworkState mode = PipeClient.ModeNetworkState.Remove;
                uint rc;
                using (PipeClient pipe = new PipeClient())
                {
                    // The row's IP, mask, NIC id and gateway are sent together with mode Remove.
                    rc = pipe.SendNetworkSetting(targetIpAdd, targetNetMask, nicId, targetDefaultGW, mode);
                }

                // A failure here always shows the general message with the code appended, for
                // example "(5)" for code 5, rather than the specific texts GetErrorMessage gives.
                if (rc != (uint)ResultCode.RESULT_SUCCESS)
                {
                    MessageLabel.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + string.Format("({0})", rc.ToString());
                    Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                        Logger.FormatDebugException, ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + string.Format("({0})", rc.ToString()), (int)PositionNo.no81);
                }
                else
                {
                    // Redirect with false sets the redirect response without ending the request,
                    // so the caller's reset and redraw still run; the browser then loads the page
                    // again as a first request, which rebuilds it through Page_Load.
                    MessageLabel.Text = string.Empty;
                    //表示更新
                    Response.Redirect(FormNetworkURL, false);
                }
            }
            catch (Exception ex)
            {
                // Catches failures from the control reads, the parse and the pipe call, and shows
                // the general message.
                MessageLabel.Text = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType);
                Logger.Error(Logger.LogMode.RELEASE_MODE,
                    ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no82);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no83);
            }
        }

        /// <summary>
        /// 外部ファイルを書き換える
        /// </summary>
        /// <param name="lineNo">画面設定行番号</param>
        private bool FunctionExternalFile(DispLineNo lineNo)
        {
            // Writes the IP address of the given row into five RDP files whose paths come from
            // appSettings, and returns true only when all five were rewritten.
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no84);

            string scrIpDisp = IdIpDisp + (int)lineNo;

            TextBox ipAddressDisp = (TextBox)DisplayAreaPanel.FindControl(scrIpDisp);
            // Without the row's IP control there is nothing to write, so false is returned and
            // ShowNetworkParameters may try its next configured row.
            if (ipAddressDisp == null)
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no85);
                return false;
            }
            string ipAdd = ipAddressDisp.Text;

            //エラーハンドル用変数
            bool allRewritten = true;
            // Each file is attempted even after an earlier one failed; one failure is enough to
            // make the result false.
            bool rewritten = true;
            //ファイル名を生成
            string filePath = string.Empty;
            //rdp_bkuplnch.rdp                   
            filePath = ConfigurationManager.AppSettings["RdpFile_BkupLnch"];
            // A missing appSettings key gives a null path, which makes RewriteExternalfile fail
            // and return false for that file.
            rewritten = RewriteExternalfile(filePath, ipAdd);
            if (!rewritten)
            {
                allRewritten = false;
                Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                    Logger.FormatDebugException, ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType), (int)PositionNo.no86);
            }

            //rdp_beutility.rdp
            filePath = ConfigurationManager.AppSettings["RdpFile_BEUtility"];
            // Same rewrite for the next configured file; its failure is logged with its own
            // position number.
            rewritten = RewriteExternalfile(filePath, ipAdd);
            if (!rewritten)
            {
                allRewritten = false;
                Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                    Logger.FormatDebugException, ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType), (int)PositionNo.no87);
            }

            //rdp_sgmon.rdp
            filePath = ConfigurationManager.AppSettings["RdpFile_SGMon"];
            // Same rewrite for the third file, again continuing on failure.
            rewritten = RewriteExternalfile(filePath, ipAdd);
            if (!rewritten)
            {
                allRewritten = false;
                Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                    Logger.FormatDebugException, ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType), (int)PositionNo.no88);
            }


            //rdp_vxgather.rdp
            filePath = ConfigurationManager.AppSettings["RdpFile_Vxgather"];
            // Same rewrite for the fourth file.
            rewritten = RewriteExternalfile(filePath, ipAdd);
            if (!rewritten)
            {
                allRewritten = false;
                Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                    Logger.FormatDebugException, ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType), (int)PositionNo.no89);
            }


            //rdp_vxmon.rdp
            filePath = ConfigurationManager.AppSettings["RdpFile_Vxmon"];
            // Same rewrite for the fifth and last file.
            rewritten = RewriteExternalfile(filePath, ipAdd);
            if (!rewritten)
            {
                allRewritten = false;
                Logger.Error(Logger.LogMode.PROGRESSMESSAGE,
                    Logger.FormatDebugException, ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType), (int)PositionNo.no90);
            }

            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no91);
            // True only when all five rewrites succeeded; ShowNetworkParameters uses this to stop
            // trying further rows.
            return allRewritten;
        }

        /// <summary>
        /// 外部ファイル再作成
        /// </summary>
        /// <param name="path">IPアドレスが記された外部ファイル</param>
        /// <param name="ip">外部ファイルに記された値と差し替えを行うIPアドレス</param>
        private bool RewriteExternalfile(string path, string ip)
        {
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no92);
            // Set to false only by the catch, so the method returns true whenever both the read
            // and the write complete.
            bool rewritten = true;
            try
            {
                // All lines are read and the reader is closed before the file is opened again for
                // writing, because FileMode.Create below empties the same file.
                ArrayList lines = new ArrayList();
                using (StreamReader sr = new StreamReader(path))
                {
                    // 読み込む
                    while (sr.Peek() >= 0)
                    {
                        //IPアドレスの更新
                        string line = sr.ReadLine();
                        // The line is lowercased before the search, so matching depends on the
                        // case of the constant, not the case used in the file.
                        int index = line.ToLower().IndexOf(Constants.RdpFileReplaceWordIp);
                        if (index >= 0)
                        {
                            // A line that contains the constant anywhere is replaced whole by the
                            // constant followed by the IP, so anything else on that line is
                            // dropped; other lines are copied unchanged.
                            line = Constants.RdpFileReplaceWordIp + ip;
                        }
                        lines.Add(line);
                    }

                }

                // 文字コードを指定する
                Encoding enc = Encoding.GetEncoding("UTF-8");
                // 書き込む
                using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read))
                using (StreamWriter sw = new StreamWriter(stream, enc))
                {
                    foreach (string str in lines)
                    {
                        // WriteLine writes each line with the platform newline, so the file ends
                        // with a newline even if it had none before.
                        sw.WriteLine(str);
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure to read or write, including a null or missing path, is logged and
                // reported as false.
                rewritten = false;
                Logger.Error(Logger.LogMode.RELEASE_MODE,
                    ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no93);
            }
            finally
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no94);
            }
            return rewritten;
        }

        /// <summary>
        /// IPアドレス関連入力チェック処理 ターゲットIPの入力チェック処理
        /// </summary>
        protected bool checkInputGw(string inputTargetIpA, string inputTargetIpB)
        {
            // Returns false only when both strings parse as IP addresses and are the same address,
            // or when an exception occurs; it returns true in every other case.
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no95);
            bool accepted = false;
            try
            {
                IPAddress ipA;
                // IPアドレスを入力しているか判定
                bool isIpAddressA = IPAddress.TryParse(inputTargetIpA, out ipA);
                IPAddress ipB;
                bool isIpAddressB = IPAddress.TryParse(inputTargetIpB, out ipB);
                if ((isIpAddressA && isIpAddressB) != false)
                {
                    Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no96);
                    // 入力した2つのIPアドレスが一致するか判定
                    if (!Object.Equals(ipA, ipB))
                    {
                        Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no97);
                        accepted = true;
                    }
                    else
                    {
                        Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no98);
                        // Both parsed to the same address, so the input is refused and the caller
                        // shows its localized message.
                        accepted = false;
                    }

                }
                else
                {
                    Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no99);
                    // If either string is not an IP address this check accepts it and leaves
                    // validation to the pipe call's result.
                    accepted = true;
                }

                return accepted;

            }
            catch (Exception ex)
            {
                Logger.Error(Logger.LogMode.RELEASE_MODE, ex, Logger.FormatDebugException, _fileName, (int)PositionNo.no100);
                // An exception counts as a refusal, so the caller shows its refusal message.
                return false;
            }
            finally
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no101);
            }

        }

        /// <summary>
        /// キャプションファイル取得処理
        /// </summary>
        private string GetCaptionFile(string path)
        {
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no104);

            string tmpPath = string.Empty;
            string returnStr = string.Empty;
            // The relative path is joined to the application's physical root, so the caption files
            // live under the site folder.
            tmpPath = Path.Combine(HttpRuntime.AppDomainAppPath, path);
            if (!File.Exists(tmpPath))
            {
                // A missing file is logged with the CaptionFileNotFound text instead of a position
                // number, and an empty string is returned.
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no102);
                //キャプションファイル無し
                Logger.Error(Logger.LogMode.PROGRESSMESSAGE, Logger.FormatDebugException, _fileName, CaptionFileNotFound);
            }
            else
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no103);
                // Caption files are read as Shift_JIS, so a file saved in another encoding may
                // show wrong characters for any non-ASCII text.
                using (StreamReader sr = new StreamReader(tmpPath, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    returnStr = sr.ReadToEnd();
                }
            }

            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no105);

            return returnStr;
        }

        /// <summary>
        /// エラーコード対応メッセージ取得
        /// </summary>
        private string GetErrorMessage(uint errorCode)
        {
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugStart, _fileName, (int)PositionNo.no107);
            string errMes = string.Empty;
            // Enum.Parse accepts the code's decimal text even when ResultCode defines no member
            // with that value, so an unknown code still reaches the final else branch.
            ResultCode resultCode = (ResultCode)Enum.Parse(typeof(ResultCode), errorCode.ToString());
            if (resultCode == ResultCode.BKA_NIC_ERROR_INVALID_SUBNET_MASK)
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no108);
                // Each specific message has the numeric code appended in parentheses, for example
                // the subnet-mask text followed by "(5)" when the code is 5.
                errMes = ExternalResourceManager.GetString("InvalidSubnetMaskMsg", _languageType) + string.Format("({0})", errorCode.ToString());
            }
            else if (resultCode == ResultCode.BKA_NIC_ERROR_INVALID_IP_ADDRESS)
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no109);
                errMes = ExternalResourceManager.GetString("InvalidIpAddressMsg", _languageType) + string.Format("({0})", errorCode.ToString());
            }
            else if (resultCode == ResultCode.BKA_NIC_ERROR_INVALID_GATEWAY)
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no110);
                errMes = ExternalResourceManager.GetString("InvalidGatewayMsg", _languageType) + string.Format("({0})", errorCode.ToString());
            }
            else if (resultCode == ResultCode.BKA_NIC_ERROR_NOT_ENABLE_IP_ON_ADAPTER)
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no111);
                errMes = ExternalResourceManager.GetString("NotEnableIpOnAdapterMsg", _languageType) + string.Format("({0})", errorCode.ToString());
            }
            else
            {
                Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugProcess, _fileName, (int)PositionNo.no112);
                // Every other code, including ones with no named member, gets the general
                // contact-administrator message with the code appended.
                errMes = ExternalResourceManager.GetString("ErrorContactAdminMsg", _languageType) + string.Format("({0})", errorCode.ToString());
            }
            Logger.Debug(Logger.LogMode.RELEASE_MODE, Logger.FormatDebugEnd, _fileName, (int)PositionNo.no113);
            return errMes;
        }
        #endregion

    }
}
