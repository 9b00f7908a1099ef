using System.Runtime.InteropServices;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// プロキシ設定問い合わせ要求パケット
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Size = RequestPacket.MessageSize)]
    public struct GetProxySettingRequestPacket
    {
        /// <summary>
        /// ユーザー名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string UserName;

        /// <summary>
        /// ドメイン
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string Domain;
    }
}
