namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// ネットワーク設定
    /// </summary>
    public class NetworkSetting
    {
        /// <summary>
        /// Set only in the constructor and exposed read-only, so an instance never changes after it
        /// is built.
        /// </summary>
        private string _ip;
        private string _netMask;
        private uint _nicID;
        private string _displayName;
        private string _gateWay;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ip">IPアドレス</param>
        /// <param name="netMask">ネットマスク</param>
        /// <param name="nicID">NIC_ID</param>
        /// <param name="displayName">表示名</param>
        /// <param name="gateWay">ゲートウェイ</param>
        public NetworkSetting(string ip, string netMask, uint nicID, string displayName, string gateWay)
        {
            // Values are kept as given, with no parsing or checks. An empty IP is how
            // GetNetworkLinkIP recognizes an adapter with no address.
            _ip = ip;
            _netMask = netMask;
            _nicID = nicID;
            _displayName = displayName;
            _gateWay = gateWay;
        }

        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IP { get { return _ip; } }

        /// <summary>
        /// ネットワークマスク
        /// </summary>
        public string NetMask { get { return _netMask; } }

        /// <summary>
        /// NIC_ID取得
        /// </summary>
        public uint NicID { get { return _nicID; } }

        /// <summary>
        /// 表示名取得
        /// </summary>
        public string DisplayName { get { return _displayName; } }

        /// <summary>
        /// ゲートウェイ取得
        /// </summary>
        public string GateWay { get { return _gateWay; } }
    }
}
