using System.Runtime.InteropServices;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// プロキシ設定要求パケット
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Size = RequestPacket.MessageSize)]
    public struct ProxySettingRequestPacket
    {
        /// <summary>
        /// プロキシサーバー名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string Server;

        /// <summary>
        /// ポート番号
        /// </summary>
        public uint Port;

        /// <summary>
        /// 0：プロキシを使用しない、1：使用する
        /// </summary>
        public uint Mode;

        /// <summary>
        /// プロキシ管理者
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string AdminName;

        /// <summary>
        /// プロキシ管理者（変更前）
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string BeAdminName;
    }
}
