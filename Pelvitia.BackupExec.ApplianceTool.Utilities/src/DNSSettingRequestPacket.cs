using System.Runtime.InteropServices;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// DNS情報設定要求パケット
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Size = RequestPacket.MessageSize)]
    public struct DNSSettingRequestPacket
    {
        /// <summary>
        /// DNSサーバーのIPアドレス（カンマ区切り、空または Auto は自動）
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string IPAddress;

        /// <summary>
        /// ドメインサフィックス（カンマ区切り）
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string Suffix;

        /// <summary>
        /// WINSサーバーのIPアドレス
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string WINSAddress;

        /// <summary>
        /// NIC1のゲートウェイ
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string FirstNicGateway;
    }
}
