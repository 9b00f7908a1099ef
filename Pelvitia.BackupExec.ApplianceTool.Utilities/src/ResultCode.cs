namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// 構成サービスの戻り値
    /// The files name one code in several ways; the extra names are aliases of one value. The
    /// values stay at or below Int32.MaxValue because callers compare them as int.
    /// </summary>
    public enum ResultCode : uint
    {
        /// <summary>
        /// 正常終了
        /// </summary>
        Success = 0,
        SUCCESS = Success,
        ERROR_SUCCESS = Success,
        RESULT_SUCCESS = Success,
        BeSuccess = Success,
        ApplicianceServerOk = Success,

        /// <summary>
        /// セットアップバッチ異常(失敗したバッチの1始まりの番号)
        /// </summary>
        ApplicianceServerOtherError = 1,
        ApplicianceServerStorageError = 2,
        ApplicianceServerCaAgentError = 3,

        /// <summary>
        /// サブネットマスクが不正
        /// </summary>
        ERROR_INVALID_SUBNETMASK = 66,
        BKA_NIC_ERROR_INVALID_SUBNET_MASK = ERROR_INVALID_SUBNETMASK,

        /// <summary>
        /// IPアドレスが不正
        /// </summary>
        ERROR_INVALID_IP = 70,
        BKA_NIC_ERROR_INVALID_IP_ADDRESS = ERROR_INVALID_IP,

        /// <summary>
        /// ゲートウェイが不正
        /// </summary>
        ERROR_INVALID_GATEWAY = 71,
        BKA_NIC_ERROR_INVALID_GATEWAY = ERROR_INVALID_GATEWAY,

        /// <summary>
        /// アダプタでIPが有効でない
        /// </summary>
        ERROR_NOT_ENABLE_IP_ON_ADAPTER = 84,
        BKA_NIC_ERROR_NOT_ENABLE_IP_ON_ADAPTER = ERROR_NOT_ENABLE_IP_ON_ADAPTER,

        /// <summary>
        /// ネットワークなし
        /// </summary>
        ERROR_NO_NETWORK = 1222,

        /// <summary>
        /// パスワードの書き込み失敗
        /// </summary>
        PASSWORD_WRITE_E_INVALIDPASSWORD = 2000000001,

        /// <summary>
        /// ユーザー名の書き込み失敗
        /// </summary>
        PASSWORD_WRITE_E_USERNAME_INVALIDE = 2000000002,

        /// <summary>
        /// 再起動失敗
        /// </summary>
        RebootFailed = 2000000007,

        /// <summary>
        /// 再起動失敗(BestView)
        /// </summary>
        BestViewRebootFailed = 2000000008,
    }
}
