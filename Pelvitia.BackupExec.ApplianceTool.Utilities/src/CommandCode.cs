namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// パイプサーバーへの要求コマンド
    /// </summary>
    public enum CommandCode : uint
    {
        SetDNSSetting,              // DNS情報設定
        GoReboot,                   // リブート・シャットダウン
        ChangePassword,             // パスワード変更
        SetNetworkSetting,          // ネットワーク設定
        SetDateTimeSetting,         // 日時設定
        ChangeNamePasswordSetting,  // アカウント変更
        ChangeHostDomainSetting,    // ホスト名・ドメイン設定
        SetProxySetting,            // プロキシ設定
        GetProxySetting,            // プロキシ設定問い合わせ
        Login,                      // ログイン認証
        ExecuteBatch,               // バッチ処理実行
        Alert,                      // アラート問い合わせ
    }
}
