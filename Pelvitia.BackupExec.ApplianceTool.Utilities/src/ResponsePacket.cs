using System.Runtime.InteropServices;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// パイプサーバーからの応答パケット
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ResponsePacket
    {
        /// <summary>
        /// 処理結果（0：成功、0以外：失敗）
        /// </summary>
        public uint ReturnCode;

        /// <summary>
        /// 応答内容（各応答パケットを変換したバイト列）
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = RequestPacket.MessageSize)]
        public byte[] message;
    }
}
