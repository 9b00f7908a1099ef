using System.Runtime.InteropServices;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// ホスト名・ドメイン設定要求パケット
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Size = RequestPacket.MessageSize)]
    public struct HostDomainSettingRequestPacket
    {
        /// <summary>
        /// ホスト名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string HostName;

        /// <summary>
        /// 0：参加、1：離脱
        /// </summary>
        public uint Mode;

        /// <summary>
        /// ドメイン
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string Domain;

        /// <summary>
        /// ドメイン管理者ユーザー名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string UserName;

        /// <summary>
        /// ドメイン管理者パスワード
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string Password;

        /// <summary>
        /// 旧ホスト名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string OldHostName;
    }
}
