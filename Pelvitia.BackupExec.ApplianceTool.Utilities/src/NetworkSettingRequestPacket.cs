using System.Runtime.InteropServices;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// ネットワーク設定要求パケット
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Size = RequestPacket.MessageSize)]
    public struct NetworkSettingRequestPacket
    {
        /// <summary>
        /// IPアドレス
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string IPAddress;

        /// <summary>
        /// サブネットマスク
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string SubnetMask;

        /// <summary>
        /// NIC ID
        /// </summary>
        public uint NICID;

        /// <summary>
        /// ゲートウェイ
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string GateWay;

        /// <summary>
        /// 0：追加、1：削除、2：存在確認
        /// </summary>
        public uint Mode;
    }
}
