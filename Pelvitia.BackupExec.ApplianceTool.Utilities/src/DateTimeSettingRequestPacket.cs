using System.Runtime.InteropServices;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// 日時設定要求パケット
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Size = RequestPacket.MessageSize)]
    public struct DateTimeSettingRequestPacket
    {
        /// <summary>
        /// 0：NTP、1：日時を変更しない
        /// </summary>
        public uint Mode;

        /// <summary>
        /// NTPサーバーのIPアドレス
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string IPAddress;

        /// <summary>
        /// 日付
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string Date;

        /// <summary>
        /// 時刻
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string Time;

        /// <summary>
        /// タイムゾーン
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string TimeZone;
    }
}
