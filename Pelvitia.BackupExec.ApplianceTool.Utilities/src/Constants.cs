namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// Holds the key strings the tool uses to read appSettings entries, session values and
    /// localized text, and the page file names it links to. The values, not the field names, are
    /// what get looked up, so changing a value breaks the lookup of any stored entry with the old
    /// name. The pipe constants are times in milliseconds and a retry count.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// パイプサーバー名
        /// </summary>
        public const string PipeName = @"PIPE_4D2C77CE-D94D-423A-B9DA-DA4DFBEA294F";

        /// <summary>
        /// パイプ接続のタイムアウト時間（ミリ秒）
        /// </summary>
        public const int PipeTimeout = 2000;

        /// <summary>
        /// パイプ接続を再試行するタイムアウトまでの時間（ミリ秒）
        /// </summary>
        public const int PipeRetryInterval = 1000;

        /// <summary>
        /// パイプ接続を再試行する回数
        /// </summary>
        public const int PipeRetryCount = 3;

        /// <summary>
        /// パイプクライアントで使用するミューテックス
        /// </summary>
        public const string MutexNameForPipeClient = @"Global\1EE044E7-A6A3-49E8-B552-A712DD814F9E";

        /// <summary>
        /// ホストとパイプサーバー間の通信プロトコル
        /// </summary>
        public const uint ProtocolCode = 4;

        /// <summary>
        /// 管理者ユーザ名
        /// </summary>
        public const string ConfigUserName = "UserName";

        /// <summary>
        /// 管理者ユーザ名のパスワード
        /// </summary>
        public const string ConfigPassword = "Password";

        /// <summary>
        /// IPアドレス
        /// </summary>
        public const string ConfigIPAddress = "IPAddress";

        /// <summary>
        /// 管理ユーザ名
        /// </summary>
        public const string ConfigAdminUserName = "AdminUserName";

        /// <summary>
        /// サブユーザ名
        /// </summary>
        public const string ConfigSubAdminUserName = "SubAdminUserName";

        /// <summary>
        /// ホスト名
        /// </summary>
        public const string ConfigHost = "Host";

        /// <summary>
        /// Phase2インストールフラグ
        /// </summary>
        public const string ConfigPhase2Flag = "Phase2Flag";

        /// <summary>
        /// Proc2実行状態フラグ
        /// </summary>
        public const string ConfigProc2Flag = "Proc2Flag";

        /// <summary>
        /// 起動種別
        /// </summary>
        public const string ConfigStartingKind = "StartingKind";

        /// <summary>
        /// NIC枚数
        /// </summary>
        public const string ConfigNicMaxNumber = "NicMaxNumber";

        /// <summary>
        /// NIC設定待ち時間
        /// </summary>
        public const string ConfigNicSettingWaitTime = "NicSettingWaitTime";

        /// <summary>
        /// ログイン画面_注釈拡張子(日本語)
        /// </summary>
        public const string ConfigExtLoginJp = "ExtLoginJp";

        /// <summary>
        /// ログイン画面_注釈拡張子(英語)
        /// </summary>
        public const string ConfigExtLoginEn = "ExtLoginEn";

        /// <summary>
        /// ログイン画面_使用上の注意及び禁止事項拡張子(日本語)
        /// </summary>
        public const string ConfigExtNotesJp = "ExtNotesJp";

        /// <summary>
        /// ログイン画面_使用上の注意及び禁止事項拡張子(英語)
        /// </summary>
        public const string ConfigExtNotesEn = "ExtNotesEn";

        /// <summary>
        /// 著作権表記ファイルの拡張子
        /// </summary>
        public const string ConfigExtCopyright = "ExtCopyright";

        /// <summary>
        /// アラート通知画面_注釈拡張子(日本語)
        /// </summary>
        public const string ConfigExtAlertJp = "ExtAlertJp";

        /// <summary>
        /// アラート通知画面_注釈拡張子(英語)
        /// </summary>
        public const string ConfigExtAlertEn = "ExtAlertEn";

        /// <summary>
        /// ツール エディション情報_注釈拡張子(日本語)
        /// </summary>
        public const string ConfigExtToolsJp = "ExtToolsJp";

        /// <summary>
        /// ツール エディション情報_注釈拡張子(英語)
        /// </summary>
        public const string ConfigExtToolsEn = "ExtToolsEn";

        /// <summary>
        /// シャットダウン_注釈拡張子(日本語)
        /// </summary>
        public const string ConfigExtShutdownJp = "ExtShutdownJp";

        /// <summary>
        /// シャットダウン_注釈拡張子(英語)
        /// </summary>
        public const string ConfigExtShutdownEn = "ExtShutdownEn";

        /// <summary>
        /// ログインアカウント_ログインパスワードの変更_注釈拡張子(日本語)
        /// </summary>
        public const string ConfigExtPassJp = "ExtPassJp";

        /// <summary>
        /// ログインアカウント_ログインパスワードの変更_注釈拡張子(英語)
        /// </summary>
        public const string ConfigExtPassEn = "ExtPassEn";

        /// <summary>
        /// My Appliance情報_注釈拡張子(日本語)
        /// </summary>
        public const string ConfigExtAboutJp = "ExtAboutJp";

        /// <summary>
        /// My Appliance情報_注釈拡張子(英語)
        /// </summary>
        public const string ConfigExtAboutEn = "ExtAboutEn";

        /// <summary>
        /// マニュアル_注釈拡張子(日本語)
        /// </summary>
        public const string ConfigExtManualJp = "ExtManualJp";

        /// <summary>
        /// マニュアル_注釈拡張子(英語)
        /// </summary>
        public const string ConfigExtManualEn = "ExtManualEn";

        /// <summary>
        /// 設定確認_注釈拡張子(日本語)
        /// </summary>
        public const string ConfigExtFinishJp = "ExtFinishJp";

        /// <summary>
        /// 設定確認_注釈拡張子(英語)
        /// </summary>
        public const string ConfigExtFinishEn = "ExtFinishEn";

        /// <summary>
        /// システムアップデート_注釈拡張子(日本語)
        /// </summary>
        public const string ConfigExtUpdateJp = "ExtUpdateJp";

        /// <summary>
        /// システムアップデート_注釈拡張子(英語)
        /// </summary>
        public const string ConfigExtUpdateEn = "ExtUpdateEn";

        /// <summary>
        /// サーバ情報表示_注釈拡張子(日本語)
        /// </summary>
        public const string ConfigExtServerJp = "ExtServerJp";

        /// <summary>
        /// サーバ情報表示_注釈拡張子(英語)
        /// </summary>
        public const string ConfigExtServerEn = "ExtServerEn";

        /// <summary>
        /// ログイン_管理者ユーザ再設定_ログイン画面の注釈
        /// </summary>
        public const string ConfigExtImageLogin = "ExtImageLogin";

        /// <summary>
        /// Web画面ログイン後の言語
        /// </summary>
        public const string ConfigLanguage = "Language";

        /// <summary>
        /// Language.xmlファイル
        /// </summary>
        public const string ConfigLanguageXmlFile = "LanguageXmlFile";

        /// <summary>
        /// パスワード変更フラグ
        /// </summary>
        public const string ConfigPasswordChangeFlag = "PasswordChangeFlag";

        /// <summary>
        /// FUB設定IPアドレス
        /// </summary>
        public const string ConfigFBUGatewayIP = "FBUGatewayIP";

        /// <summary>
        /// バッチ起動時のアラートファイル
        /// </summary>
        public const string ConfigBatAlert = "BatAlert";

        /// <summary>
        /// WEB画面側のアラートファイル名（事前診断でIPアドレスが設定された場合）
        /// </summary>
        public const string ConfigMsgAlert = "MsgAlert";

        /// <summary>
        /// ユーザーマニュアルパス(日本語)
        /// </summary>
        public const string ConfigPdfAdminJp = "PdfAdminJp";

        /// <summary>
        /// ユーザーマニュアルパス(英語)
        /// </summary>
        public const string ConfigPdfAdminEn = "PdfAdminEn";

        /// <summary>
        /// 導入ガイドパス(日本語)
        /// </summary>
        public const string ConfigPdfStartedJp = "PdfStartedJp";

        /// <summary>
        /// 導入ガイドパス(英語)
        /// </summary>
        public const string ConfigPdfStartedEn = "PdfStartedEn";

        /// <summary>
        /// 簡易ログの保存ディレクトリ
        /// </summary>
        public const string ConfigSimpleLogPath = "SimpleLogPath";

        /// <summary>
        /// 詳細ログの保存ディレクトリ
        /// </summary>
        public const string ConfigDetailLogPath = "DetailLogPath";

        /// <summary>
        /// ログファイル容量
        /// </summary>
        public const string ConfigLogFilsSize = "LogFilsSize";

        /// <summary>
        /// ログファイル履歴数
        /// </summary>
        public const string ConfigLogHistoryNumber = "LogHistoryNumber";

        /// <summary>
        /// RDPファイル_パスワード変更後ログイン画面
        /// </summary>
        public const string ConfigMsgbestIPsetter = "MsgbestIPsetter";

        /// <summary>
        /// タブタイトルのページ表示名
        /// </summary>
        public const string ConfigPageTitle = "PageTitle";

        /// <summary>
        /// RDPファイル_BackupLinch
        /// </summary>
        public const string RdpFile_BkupLnch = "RdpFile_BkupLnch";

        /// <summary>
        /// RDPファイル_BackupExecUtility
        /// </summary>
        public const string RdpFile_BEUtility = "RdpFile_BEUtility";

        /// <summary>
        /// RDPファイル_Vxmon
        /// </summary>
        public const string RdpFile_Vxmon = "RdpFile_Vxmon";

        /// <summary>
        /// RDPファイル_Vxgather
        /// </summary>
        public const string RdpFile_Vxgather = "RdpFile_Vxgather";

        /// <summary>
        /// RDPファイル_SGMon
        /// </summary>
        public const string RdpFile_SGMon = "RdpFile_SGMon";

        /// <summary>
        /// ログイン中のセッション値
        /// </summary>
        public const string SessionLoginUserID = "LoginUserID";

        /// <summary>
        /// 起動種別
        /// </summary>
        public const string SessionStartingKind = "StartingKind";

        /// <summary>
        /// 言語
        /// </summary>
        public const string SessionLanguage = "Language";

        /// <summary>
        /// ログイン中アカウント:ユーザドメイン
        /// </summary>
        public const string SessionLoginUserDomain = "LoginUserDomain";

        /// <summary>
        /// 設定確認ページの表示名
        /// </summary>
        public const string LclzFinishTabFirst = "FinishTabFirst";

        /// <summary>
        /// 管理設定
        /// </summary>
        public const string LclzManageTabFirst = "ManageTabFirst";

        /// <summary>
        /// 運用開始時に設定実行した際の「ログイン」
        /// </summary>
        public const string LclzMonitorTabFirst = "MonitorTabFirst";

        /// <summary>
        /// 個別設定
        /// </summary>
        public const string LclzSettingsTabFirst = "SettingsTabFirst";

        /// <summary>
        /// アラートページの表示名
        /// </summary>
        public const string LclzAlertsTabSecond = "AlertsTabSecond";

        /// <summary>
        /// アプライアンスページの表示名
        /// </summary>
        public const string LclzApplianceTabSecond = "ApplianceTabSecond";

        /// <summary>
        /// 再設定ページの表示名
        /// </summary>
        public const string LclzApplianceReconfigurationTabSecond = "ApplianceReconfigurationTabSecond";

        /// <summary>
        /// ログページの表示名
        /// </summary>
        public const string LclzLogTabSecond = "LogTabSecond";

        /// <summary>
        /// シャットダウンページの表示名
        /// </summary>
        public const string LclzRebootAndShutdownTabSecond = "RebootAndShutdownTabSecond";

        /// <summary>
        /// 起動ページの表示名
        /// </summary>
        public const string LclzRemoteLaunchTabSecond = "RemoteLaunchTabSecond";

        /// <summary>
        /// サーバー状態ページの表示名
        /// </summary>
        public const string LclzServerStatusTabSecond = "ServerStatusTabSecond";

        /// <summary>
        /// ファームウェアアップデートページの表示名
        /// </summary>
        public const string LclzAlertsTabThird = "AlertsTabThird";

        /// <summary>
        /// 日付/時刻の設定ページの表示名
        /// </summary>
        public const string LclzDateAndTimeConfigurationTabThird = "DateAndTimeConfigurationTabThird";

        /// <summary>
        /// DNS設定ページの表示名
        /// </summary>
        public const string LclzDNSConfigurationTabThird = "DNSConfigurationTabThird";

        /// <summary>
        /// ネットワーク設定ページの表示名
        /// </summary>
        public const string LclzNetworkConfigurationTabThird = "NetworkConfigurationTabThird";

        /// <summary>
        /// 業務サーバー設定ページの表示名
        /// </summary>
        public const string LclzRoleConfigurationTabThird = "RoleConfigurationTabThird";

        /// <summary>
        /// セキュリティページの表示名
        /// </summary>
        public const string LclzSecurityTabThird = "SecurityTabThird";

        /// <summary>
        /// ドメイン設定ページの表示名
        /// </summary>
        public const string LclzSecurityDomainConfigurationTabThird = "SecurityDomainConfigurationTabThird";

        /// <summary>
        /// 更新状態ページの表示名
        /// </summary>
        public const string LclzUpdateInformationTabThird = "UpdateInformationTabThird";

        /// <summary>
        /// 装置情報ページの表示名
        /// </summary>
        public const string LclzAboutTabCommon = "AboutTabCommon";

        /// <summary>
        /// マニュアルページの表示名
        /// </summary>
        public const string LclzManualTabCommon = "ManualTabCommon";

        /// <summary>
        /// ログイン中のユーザの表示名
        /// </summary>
        public const string LclzLoginUserTabCommon = "LoginUserTabCommon";

        /// <summary>
        /// ログアウトの表示名
        /// </summary>
        public const string LclzLogoutTabCommon = "LogoutTabCommon";

        /// <summary>
        /// 次の設定を適用をラベルの表示名
        /// </summary>
        public const string LclzAppliedConfigurationLabel = "AppliedConfigurationLabel";

        /// <summary>
        /// ネットワーク設定nLANに接続しているネットワークインターフェイスのみを表示しています。
        /// </summary>
        public const string LclzDescriptionNetworkLabel = "DescriptionNetworkLabel";

        /// <summary>
        /// 変更ラベルの表示名
        /// </summary>
        public const string LclzChangePasswordLabel = "ChangePasswordLabel";

        /// <summary>
        /// 新しい管理ユーザー名の確認ラベルの表示名
        /// </summary>
        public const string LclzConfirmNewAdminPasswordLabel = "ConfirmNewAdminPasswordLabel";

        /// <summary>
        /// 日付/時刻ラベルの表示名
        /// </summary>
        public const string LclzDateAndTimeLabel = "DateAndTimeLabel";

        /// <summary>
        /// DNSサーバーIPアドレスラベルの表示名
        /// </summary>
        public const string LclzDNSIPAdressLabel = "DNSIPAdressLabel";

        /// <summary>
        /// DNSドメイン名ラベルの表示名
        /// </summary>
        public const string LclzDNSSuffixLabel = "DNSSuffixLabel";

        /// <summary>
        /// ドキュメントのダウンロードラベルの表示名
        /// </summary>
        public const string LclzDocumentationLabel = "DocumentationLabel";

        /// <summary>
        /// ドメインパスワードラベルの表示名
        /// </summary>
        public const string LclzDomainPasswordLabel = "DomainPasswordLabel";

        /// <summary>
        /// ドメインユーザー名ラベルの表示名
        /// </summary>
        public const string LclzDomainUserNameLabel = "DomainUserNameLabel";

        /// <summary>
        /// ドメイン名ラベルの表示名
        /// </summary>
        public const string LclzDomainNameLabel = "DomainNameLabel";

        /// <summary>
        /// 新しい管理ユーザー名ラベルの表示名
        /// </summary>
        public const string LclzNewAdminPasswordLabel = "NewAdminPasswordLabel";

        /// <summary>
        /// ネットワーク設定注釈ラベルの表示名(1行目)
        /// </summary>
        public const string LclzNoteNetconfigLabel = "NoteNetconfigLabel";

        /// <summary>
        /// ネットワーク設定注釈ラベルの表示名(2行目)
        /// </summary>
        public const string LclzNoteNetconfigLabel2 = "NoteNetconfigLabel2";

        /// <summary>
        /// パスワードラベルの表示名
        /// </summary>
        public const string LclzPasswordLabel = "PasswordLabel";

        /// <summary>
        /// 起動ラベルの表示名
        /// </summary>
        public const string LclzRemoteLaunchLabel = "RemoteLaunchLabel";

        /// <summary>
        /// サーバー名およびIPアドレスラベルの表示名
        /// </summary>
        public const string LclzServerNameAndIPAddressLabel = "ServerNameAndIPAddressLabel";

        /// <summary>
        /// サーバー名の設定ラベルの表示名
        /// </summary>
        public const string LclzSetNewHostNameLabel = "SetNewHostNameLabel";

        /// <summary>
        /// 時間をネットワークと一致させるラベルの表示名
        /// </summary>
        public const string LclzTimeSynchronizationLabel = "TimeSynchronizationLabel";

        /// <summary>
        /// タイムゾーンラベルの表示名
        /// </summary>
        public const string LclzTimeZoneLabel = "TimeZoneLabel";

        /// <summary>
        /// DHCPに使用ラベルの表示名
        /// </summary>
        public const string LclzUseDHCPLabel = "UseDHCPLabel";

        /// <summary>
        /// ユーザー名ラベルの表示名
        /// </summary>
        public const string LclzUsernameLabel = "UsernameLabel";

        /// <summary>
        /// WINSサーバーIPアドレスラベルの表示名
        /// </summary>
        public const string LclzWINSIPAddressLabel = "WINSIPAddressLabel";

        /// <summary>
        /// ドメイン設定ページの注釈ラベルの表示名(1行目)
        /// </summary>
        public const string LclzNoteSecurityDomainConfFirstLabel = "NoteSecurityDomainConfFirstLabel";

        /// <summary>
        /// ドメイン設定ページの注釈ラベルの表示名(2行目)
        /// </summary>
        public const string LclzNoteSecurityDomainConfSecondLabel = "NoteSecurityDomainConfSecondLabel";

        /// <summary>
        /// ドメイン設定ページの注釈ラベルの表示名(3行目)
        /// </summary>
        public const string LclzNoteSecurityDomainConfThirdLabel = "NoteSecurityDomainConfThirdLabel";

        /// <summary>
        /// Backup Exec AMIAdminのWeb画面ログインラベルの表示名
        /// </summary>
        public const string LclzNoteBEtoolAdminAppWebUILabel = "NoteBEtoolAdminAppWebUILabel";

        /// <summary>
        /// Backup Exec AMIAdminの重複排除の設定ラベルの表示名
        /// </summary>
        public const string LclzNoteBEtoolAdminDedupLabel = "NoteBEtoolAdminDedupLabel";

        /// <summary>
        /// ドメインとの参加、解除を行うにはLAGでボンディングしていないgLANに接続しているネットワークインターフェイスでアプライアンスのIPアドレスを設定されたうえ、導入の流れの順に設定を行う必要があります。をラベルの表示名
        /// </summary>
        public const string LclzNoteJoinLeaveDomainAppWebUILabel = "NoteJoinLeaveDomainAppWebUILabel";

        /// <summary>
        /// 新しい管理ユーザーのパスワードの確認ラベルの表示名
        /// </summary>
        public const string LclzConfirmPasswordLabel = "ConfirmPasswordLabel";

        /// <summary>
        /// 設定を完了しましたを設定して次へ進んで下さいラベルの表示名
        /// </summary>
        public const string LclzNoteFinishLabel = "NoteFinishLabel";

        /// <summary>
        /// ゲートウェイテキストボックスの表示名
        /// </summary>
        public const string LclzGatewayTextbox = "GatewayTextbox";

        /// <summary>
        /// IPアドレステキストボックスの表示名
        /// </summary>
        public const string LclzIPAddressTextbox = "IPAddressTextbox";

        /// <summary>
        /// ネットマスクテキストボックスの表示名
        /// </summary>
        public const string LclzNetMaskTextbox = "NetMaskTextbox";

        /// <summary>
        /// NICテキストボックスの表示名
        /// </summary>
        public const string LclzNICTextbox = "NICTextbox";

        /// <summary>
        /// 追加ボタンの表示名
        /// </summary>
        public const string LclzAddButton = "AddButton";

        /// <summary>
        /// ログインボタンの表示名
        /// </summary>
        public const string LclzLoginButton = "LoginButton";

        /// <summary>
        /// 削除ボタンの表示名
        /// </summary>
        public const string LclzRemoveButton = "RemoveButton";

        /// <summary>
        /// リセットボタンの表示名
        /// </summary>
        public const string LclzResetButton = "ResetButton";

        /// <summary>
        /// 保存ボタンの表示名
        /// </summary>
        public const string LclzSaveButton = "SaveButton";

        /// <summary>
        /// 完了ボタンの表示名
        /// </summary>
        public const string LclzFinishButton = "FinishButton";

        /// <summary>
        /// 再起動ボタンの表示名
        /// </summary>
        public const string LclzRebootButton = "RebootButton";

        /// <summary>
        /// シャットダウンボタンの表示名
        /// </summary>
        public const string LclzShutdownButton = "ShutdownButton";

        /// <summary>
        /// 表示と更新ボタンの表示名
        /// </summary>
        public const string LclzDisplayAndUpdateButton = "DisplayAndUpdateButton";

        /// <summary>
        /// 簡易ログコンボボックスの表示名
        /// </summary>
        public const string LclzSimpleLogCombobox = "SimpleLogCombobox";

        /// <summary>
        /// 詳細ログコンボボックスの表示名
        /// </summary>
        public const string LclzDetailLogCombobox = "DetailLogCombobox";

        /// <summary>
        /// エラーログラジオボタンの表示名
        /// </summary>
        public const string LclzErrorRadiobutton = "ErrorRadiobutton";

        /// <summary>
        /// 通常ログラジオボタンの表示名
        /// </summary>
        public const string LclzNormalRadiobutton = "NormalRadiobutton";

        /// <summary>
        /// ドメインへ参加ラジオボタンの表示名(業務サーバー設定ページ)
        /// </summary>
        public const string LclzJoinDomainRoleConfigurationRadiobutton = "JoinDomainRoleConfigurationRadiobutton";

        /// <summary>
        /// ドメインから離脱ラジオボタンの表示名(業務サーバー設定ページ)
        /// </summary>
        public const string LclzLeaveDomainRoleConfigurationRadiobutton = "LeaveDomainRoleConfigurationRadiobutton";

        /// <summary>
        /// ドメインへ参加ラジオボタンの表示名(ドメイン設定ページ)
        /// </summary>
        public const string LclzJoinDomainSecurityDomainConfigurationRadiobutton = "JoinDomainSecurityDomainConfigurationRadiobutton";

        /// <summary>
        /// ドメインから離脱ラジオボタンの表示名(ドメイン設定ページ)
        /// </summary>
        public const string LclzLeaveDomainSecurityDomainConfigurationRadiobutton = "LeaveDomainSecurityDomainConfigurationRadiobutton";

        /// <summary>
        /// 時間をネットワークと一致させるしないを選択ラジオボタンの表示名
        /// </summary>
        public const string LclzNoneRadiobutton = "NoneRadiobutton";

        /// <summary>
        /// 時間をネットワークと一致させる/NTPを入力ラジオボタンの表示名
        /// </summary>
        public const string LclzNTPRadiobutton = "NTPRadiobutton";

        /// <summary>
        /// プロキシ設定見出しの表示名
        /// </summary>
        public const string LclzProxyConfiguration = "ProxyConfiguration";
        
        /// <summary>
        /// プロキシサーバー見出しの表示名
        /// </summary>
        public const string LclzProxyServer = "ProxyServer";

        /// <summary>
        /// ポート番号見出しの表示名
        /// </summary>
        public const string LclzProxyPort = "ProxyPort";

        /// <summary>
        /// プロキシ使用見出しの表示名
        /// </summary>
        public const string LclzEnableProxy = "EnableProxy";


        /// <summary>
        /// Lookup key for localized text, like the other Lclz constants. The string must match the
        /// entry name where the text is stored.
        /// </summary>
        public const string LclzEternusBE50UserEmploymentSection = "EternusBE50UserEmploymentSection";

        /// <summary>
        /// Lookup key for localized text. The string must match the stored entry name.
        /// </summary>
        public const string LclzEternusBE50UserIntroductorySection = "EternusBE50UserIntroductorySection";
        /// <summary>
        /// パスワード必須見出しの表示名
        /// </summary>
        public const string LclzRequiredPasswordLabel = "RequiredPasswordLabel";
        
        /// <summary>
        /// DNSのIPの説明文
        /// </summary>
        public const string LclzDNSIPEnterMsg = "DNSIPEnterMsg";

        /// <summary>
        /// IP設定にDHCPを選択した時の説明文
        /// </summary>
        public const string LclzIPbyDHCPMsg = "IPbyDHCPMsg";

        /// <summary>
        /// IP設定の説明文
        /// </summary>
        public const string LclzIPEnterMsg = "IPEnterMsg";

        /// <summary>
        /// ゲートウェイ設定にNTPを選択した時の説明文
        /// </summary>
        public const string LclzNTPorIPEnterMsg = "NTPorIPEnterMsg";

        /// <summary>
        /// ゲートウェイ設定の説明文
        /// </summary>
        public const string LclzGatewayEnterMsg = "GatewayEnterMsg";

        /// <summary>
        /// サーバー電源OFF時の確認メッセージ
        /// </summary>
        public const string LclzTurnOffServerConfirmationMsg = "TurnOffServerConfirmationMsg";

        /// <summary>
        /// サーバー再起動時の確認メッセージ
        /// </summary>
        public const string LclzRebootServerCnfirmationMsg = "RebootServerCnfirmationMsg";

        /// <summary>
        /// サブネットマスクの説明文
        /// </summary>
        public const string LclzEnterNetMaskMsg = "EnterNetMaskMsg";

        /// <summary>
        /// 新しい管理ユーザーのパスワードを入力の説明文
        /// </summary>
        public const string LclzEnterNewAdminPasswordMsg = "EnterNewAdminPasswordMsg";

        /// <summary>
        /// ユーザー認証に失敗した場合のメッセージ
        /// </summary>
        public const string LclzUserAuthenticationFailedMsg = "UserAuthenticationFailedMsg";

        /// <summary>
        /// ユーザ名とパスワードを入力してくださいのメッセージ
        /// </summary>
        public const string LclzEnterUsernameAndPasswordMsg = "EnterUsernameAndPasswordMsg";

        /// <summary>
        /// 該当ログファイルが見つからない場合のメッセージ
        /// </summary>
        public const string LclzLogFileNotFoundMsg = "LogFileNotFoundMsg";

        /// <summary>
        /// 確認用管理ユーザーのパスワードを入力を入力してくださいの説明文
        /// </summary>
        public const string LclzEnterNewAdminPasswordConfirmationMsg = "EnterNewAdminPasswordConfirmationMsg";

        /// <summary>
        /// しばらくお待ち下さい
        /// </summary>
        public const string LclzPleaseWaitMsg = "PleaseWaitMsg";

        /// <summary>
        /// ゲートウェイに割り当てるIPアドレスは
        /// </summary>
        public const string LclzDeleteIPProceedMsg = "DeleteIPProceedMsg";

        /// <summary>
        /// 設定を完了しました
        /// </summary>
        public const string LclzHasBeenCompletedMsg = "HasBeenCompletedMsg";

        /// <summary>
        /// DNS設定の反映のために、10分程度ログイン画面へ
        /// </summary>
        public const string LclzHasBeenCompletedAndWait10MinMsg = "HasBeenCompletedAndWait10MinMsg";

        /// <summary>
        /// 設定を反映するために、ログイン画面へ
        /// </summary>
        public const string LclzHasBeenCompletedAndLoginMsg = "HasBeenCompletedAndLoginMsg";

        /// <summary>
        /// 必要な項目が未入力です
        /// </summary>
        public const string LclzRequiredItemsNotConfiguredMsg = "RequiredItemsNotConfiguredMsg";

        /// <summary>
        /// 正しい時刻フォーマット
        /// </summary>
        public const string LclzTimeIncorrectMsg = "TimeIncorrectMsg";

        /// <summary>
        /// 正しい日付フォーマット
        /// </summary>
        public const string LclzDateIncorrectMsg = "DateIncorrectMsg";

        /// <summary>
        /// ログインパスワード変更メッセージ
        /// </summary>
        public const string LclzPasswordChangedMsg = "PasswordChangedMsg";

        /// <summary>
        /// 設定を実施中。完了までお待ち下さい
        /// </summary>
        public const string LclzConfigurationCompletedAndWaitMsg = "ConfigurationCompletedAndWaitMsg";

        /// <summary>
        /// 変更を反映するため再ログイン
        /// </summary>
        public const string LclzReflectChangeAndLoginConfirmationMsg = "ReflectChangeAndLoginConfirmationMsg";

        /// <summary>
        /// 変更を反映するため再起動
        /// </summary>
        public const string LclzReflectChangeAndRebootConfirmationMsg = "ReflectChangeAndRebootConfirmationMsg";

        /// <summary>
        /// 設定を適用できないためエラーが発生しました
        /// </summary>
        public const string LclzErrorContactAdminMsg = "ErrorContactAdminMsg";

        /// <summary>
        /// 「OK」ボタンのテキスト
        /// </summary>
        public const string LclzOKMsg = "OKMsg";

        /// <summary>
        /// 「キャンセル」ボタンのテキスト
        /// </summary>
        public const string LclzCancelMsg = "CancelMsg";

        /// <summary>
        /// パスワードは同じものを入力してください
        /// </summary>
        public const string LclzPasswordMustMatchMsg = "PasswordMustMatchMsg";

        /// <summary>
        /// アドレスを追加できるのは3件までです
        /// </summary>
        public const string LclzWinIpSetupMoretha3Msg = "WinIpSetupMoretha3Msg";

        /// <summary>
        /// セッションがタイムアウトしました
        /// </summary>
        public const string LclzSessionTimeoutMsg = "SessionTimeoutMsg";

        /// <summary>
        /// アドレスを入力してください
        /// </summary>
        public const string LclzAddressEnterMsg = "AddressEnterMsg";

        /// <summary>
        /// ポート番号は0-65535の数値を入力してください
        /// </summary>
        public const string LclzPortNumberFailedMsg = "PortNumberFailedMsg";

        /// <summary>
        /// ログアウトしてよろしいですか
        /// </summary>
        public const string LclzLogoutCnfirmationMsg = "LogoutCnfirmationMsg";

        /// <summary>
        /// 管理用ユーザ名
        /// </summary>
        public const string LclzManagementUserNameMsg = "ManagementUserNameMsg";

        /// <summary>
        /// 管理用ユーザのパスワード
        /// </summary>
        public const string LclzManagementPasswordMsg = "ManagementPasswordMsg";

        /// <summary>
        /// 管理容ユーザのパスワード確認
        /// </summary>
        public const string LclzManagementPasswordConfirmationMsg = "ManagementPasswordConfirmationMsg";
        
        /// <summary>
        /// 管理ユーザのパスワードは同じものを入力してください
        /// </summary>
        public const string LclzManagementPasswordMustMatchMsg = "ManagementPasswordMustMatchMsg";

        /// <summary>
        /// サブユーザ名
        /// </summary>
        public const string LclzSubUserNameMsg = "SubUserNameMsg";

        /// <summary>
        /// サブユーザのパスワード
        /// </summary>
        public const string LclzSubPasswordMsg = "SubPasswordMsg";

        /// <summary>
        /// サブユーザのパスワード確認
        /// </summary>
        public const string LclzSubPasswordConfirmationMsg = "SubPasswordConfirmationMsg";

        /// <summary>
        /// サブユーザのパスワードは同じものを入力してください
        /// </summary>
        public const string LclzSubPasswordMustMatchMsg = "SubPasswordMustMatchMsg";

        /// <summary>
        /// ホスト名
        /// </summary>
        public const string LclzHostNameMsg = "HostNameMsg";

        /// <summary>
        /// ドメイン名
        /// </summary>
        public const string LclzDomainNameMsg = "DomainNameMsg";

        /// <summary>
        /// ドメインユーザ名
        /// </summary>
        public const string LclzDomainUserNameMsg = "DomainUserNameMsg";

        /// <summary>
        /// ドメインパスワード
        /// </summary>
        public const string LclzDomainPasswordMsg = "DomainPasswordMsg";

        /// <summary>
        /// 再起動するとログイン画面に戻ります。よろしいですか?
        /// </summary>
        public const string LclzRebootMsg = "RebootMsg";

        /// <summary>
        /// シャットダウンするとログイン画面に戻ります。よろしいですか?
        /// </summary>
        public const string LclzShutdownMsg = "ShutdownMsg";

        /// <summary>
        /// アプライアンスのインストールをはじめます。よろしいですか？
        /// </summary>
        public const string LclzPhase2InstallConfirmationMsg = "Phase2InstallConfirmationMsg";

        /// <summary>
        /// 導入が完了しました。システムを再起動してください。
        /// </summary>
        public const string LclzInstallCompletedMsg = "InstallCompletedMsg";

        /// <summary>
        /// (次回ログイン時から適用されます)
        /// </summary>
        public const string LclzChangePasswordFromOriginalMsg = "ChangePasswordFromOriginalMsg";

        /// <summary>
        /// セットアップが終了しました。再起動を行います。再起動後は新しい管理ユーザー名とパスワードでログインしてください。
        /// </summary>
        public const string LclzRebootAndLoginAgainMsg = "RebootAndLoginAgainMsg";

        /// <summary>
        /// 内部エラー 
        /// </summary>
        public const string LclzInternalErrorMsg = "InternalErrorMsg";

        /// <summary>
        /// ゲートウェイがすでに設定されているため、別のゲートウェイを設定してください。 
        /// </summary>
        public const string LclzSetOtherGatewayMsg = "SetOtherGatewayMsg";

        /// <summary>
        /// ユーザー名変更が失敗しました。 
        /// </summary>
        public const string LclzChangeUserNameFaliedMsg = "ChangeUserNameFaliedMsg";

        /// <summary>
        /// パスワード変更が失敗しました。 
        /// </summary>
        public const string LclzChangePasswordFaliedMsg = "ChangePasswordFaliedMsg";

        /// <summary>
        /// インストールを中断しました。 
        /// </summary>
        public const string LclzNotContinueInstallMsg = "NotContinueInstallMsg";

        /// <summary>
        /// 別のIPアドレスを設定してください。 
        /// </summary>
        public const string LclzSetOtherIpAddressMsg = "SetOtherIpAddressMsg";

        /// <summary>
        /// ホスト名の変更が失敗しました。
        /// </summary>
        public const string LclzChangeHostNameFaliedMsg = "ChangeHostNameFaliedMsg";

        /// <summary>
        /// 業務サーバー設定の変更が失敗しました。
        /// </summary>
        public const string LclzChangeDomainFaliedMsg = "ChangeDomainFaliedMsg";

        /// <summary>
        /// サブネットマスクの入力が正しくありません。
        /// </summary>
        public const string LclzInvalidSubnetMaskMsg = "InvalidSubnetMaskMsg";

        /// <summary>
        /// IPアドレスの設定が正しくありません。
        /// </summary>
        public const string LclzInvalidIpAddressMsg = "InvalidIpAddressMsg";

        /// <summary>
        /// ゲートウェイの設定が正しくありません。
        /// </summary>
        public const string LclzInvalidGatewayMsg = "InvalidGatewayMsg";

        /// <summary>
        /// IPアドレスを有効化できませんでした。
        /// </summary>
        public const string LclzNotEnableIpOnAdapterMsg = "NotEnableIpOnAdapterMsg";

        /// <summary>
        /// DNSサーバーIPアドレスの入力が正しくありません。
        /// </summary>
        public const string LclzDNSInvalidSubnetMaskMsg = "DNSInvalidSubnetMaskMsg";

        /// <summary>
        /// DNSサーバーIPアドレスの入力が正しくありません。
        /// </summary>
        public const string LclzDNSInvalidIpAddressMsg = "DNSInvalidIpAddressMsg";

        /// <summary>
        /// DNSサーバーIPアドレスの入力が正しくありません。
        /// </summary>
        public const string LclzDNSInvalidGatewayMsg = "DNSInvalidGatewayMsg";

        /// <summary>
        /// DNSサーバーIPアドレスの設定を有効化できませんでした。
        /// </summary>
        public const string LclzDNSNotEnableIpOnAdapterMsg = "DNSNotEnableIpOnAdapterMsg";

        /// <summary>
        /// プロキシ設定変更時の確認メッセージ
        /// </summary>
        public const string LclzSetProxyWarningMsg = "SetProxyWarningMsg";

        /// <summary>
        /// 設定作業中のメッセージ
        /// </summary>
        public const string LclzDuringSetupMsg = "DuringSetupMsg";

        /// <summary>
        /// マニュアルパス(BE50日本語設定)
        /// </summary>
        public const string ManualPathWebJp = "./Manual/Web/jp/";

        /// <summary>
        /// マニュアルパス(BE50英語設定)
        /// </summary>
        public const string ManualPathWebEn = "./Manual/Web/en/";

        /// <summary>
        /// マニュアルパス(BE日本語設定)
        /// </summary>
        public const string ManualPathBEJp = "./Manual/BE/jp/";

        /// <summary>
        /// マニュアルパス(BE英語設定)
        /// </summary>
        public const string ManualPathBEEn = "./Manual/BE/en/";

        /// <summary>
        /// マニュアルインデックス
        /// </summary>
        public const string ManualIndex = "index.html";

        /// <summary>
        /// ログインページ
        /// </summary>
        public const string h0300_login = "h0300_login.html";

        /// <summary>
        /// アラートページ
        /// </summary>
        public const string h0510_alert = "h0510_alert.html";

        /// <summary>
        /// サーバ情報表示ページ
        /// </summary>
        public const string h0520_server = "h0520_server.html";

        /// <summary>
        /// ログ表示ページ
        /// </summary>
        public const string h0530_log = "h0530_log.html";

        /// <summary>
        /// アプデ管理(アップデート)ページ
        /// </summary>
        public const string h0620_update = "h0620_update.html";

        /// <summary>
        /// ツールページ
        /// </summary>
        public const string h0630_tools = "h0630_tools.html";

        /// <summary>
        /// シャットダウン(再起動)ページ
        /// </summary>
        public const string h0640_shutdown = "h0640_shutdown.html";

        /// <summary>
        /// セキュリティページ
        /// </summary>
        public const string h0720_security = "h0730_security.html";

        /// <summary>
        /// ネットワーク設定ページ
        /// </summary>
        public const string h0740_network = "h0740_network.html";

        /// <summary>
        /// DNS設定ページ
        /// </summary>
        public const string h0750_dns = "h0750_dns.html";

        /// <summary>
        /// ドメイン設定ページ
        /// </summary>
        public const string h0760_domain = "h0760_domain.html";

        /// <summary>
        /// 日付/時刻ページ
        /// </summary>
        public const string h0780_date = "h0780_date.html";

        /// <summary>
        /// パスワードページ
        /// </summary>
        public const string h0730_pass = "h0720_pass.html";

        /// <summary>
        /// プロキシ設定ページ
        /// </summary>
        public const string h0770_proxy = "h0770_proxy.html";

        /// <summary>
        /// 設定確認ページ
        /// </summary>
        public const string h0900_finish = "h0900_finish.html";

        /// <summary>
        /// 外部ファイルのIPアドレス置換に使用
        /// </summary>
        public const string ExternalFileReplaceWordIp = "[linkipaddress]";

        /// <summary>
        /// RDPファイルのIPアドレス置換に使用
        /// </summary>
        public const string RdpFileReplaceWordIp = "full address:s:";

        /// <summary>
        /// FUB・Phase1で使用するcssファイル 日本語
        /// </summary>
        public const string CssFileJp = "./Styles/Site.css";

        /// <summary>
        /// FUB・Phase1で使用するcssファイル 英語
        /// </summary>
        public const string CssFileEn = "./Styles/Site_en.css";

        /// <summary>
        /// PHset起動のアラート文言(バッチ実行中)Phase2
        /// </summary>
        public const string ConfigBatProc1 = "BatProc1";

        /// <summary>
        /// PHset起動のアラート文言(バッチ実行完了)Phase2
        /// </summary>
        public const string ConfigBatProc2 = "BatProc2";

        /// <summary>
        /// PHset起動のアラート文言(バッチ実行完了・2回目以降)Phase2
        /// </summary>
        public const string ConfigBatProc3 = "BatProc3";

        /// <summary>
        /// PHset起動のアラート文言(バッチ実行完了・アプライアンス)Phase2
        /// </summary>
        public const string ConfigBatProcA = "BatProcA";

        /// <summary>
        /// PHset起動のアラート文言(バッチエラー時)Phase2
        /// </summary>
        public const string ConfigBatProcErr1 = "BatProcErr1";

        /// <summary>
        /// PHset起動のアラート文言(バッチエラー時)Phase2
        /// </summary>
        public const string ConfigBatProcErr2 = "BatProcErr2";

        /// <summary>
        /// PHset起動のアラート文言(バッチエラー時)Phase2
        /// </summary>
        public const string ConfigBatProcErr3 = "BatProcErr3";

        /// <summary>
        /// PHset起動のアラート文言(アプライアンスエラー時)Phase2
        /// </summary>
        public const string ConfigBatProcErrA = "BatProcErrA";

        public enum Phase2Flag
        {
            /// <summary>
            /// 未実施
            /// </summary>
            Incomplete = 0,
            /// <summary>
            /// 実施済み
            /// </summary>
            Complete = 1
        }

        /// <summary>
        /// The numeric values are what gets compared or stored, so existing members must keep their
        /// numbers. Error (2) is a third outcome, so a plain yes/no test on Complete cannot tell an
        /// error from not yet done.
        /// </summary>
        public enum BatProc2Flag
        {
            /// <summary>
            /// 未完了
            /// </summary>
            Incomplete = 0,
            /// <summary>
            /// 完了済み
            /// </summary>
            Complete = 1,
            /// <summary>
            /// 異常終了
            /// </summary>
            Error = 2
        }

        /// <summary>
        /// Unchanged is 0, so a default or zero value reads as no change made. Keep the numbers
        /// fixed if they are stored.
        /// </summary>
        public enum PasswordChangeFlag
        {
            /// <summary>
            /// 未変更
            /// </summary>
            Unchanged = 0,
            /// <summary>
            /// 変更済み
            /// </summary>
            Changed = 1
        }
        /// <summary>
        /// Tells setup (Fbu, 0) from later reconfiguration (Wui, 1). A default or zero value reads
        /// as Fbu.
        /// </summary>
        public enum StartingKind
        {
            /// <summary>
            /// FBU 導入時
            /// </summary>
            Fbu = 0,
            /// <summary>
            /// WUI 再設定時
            /// </summary>
            Wui = 1
        }
    }
}
