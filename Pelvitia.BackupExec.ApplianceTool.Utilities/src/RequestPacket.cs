using System.Runtime.InteropServices;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// パイプサーバーへの要求パケット
    /// </summary>
    /// <remarks>
    /// <para>各要求・応答パケットはすべて message と同じ MessageSize バイトに変換される。</para>
    /// </remarks>
    [StructLayout(LayoutKind.Sequential)]
    public struct RequestPacket
    {
        /// <summary>
        /// 要求・応答パケットの message のバイト数
        /// </summary>
        internal const int MessageSize = 4096;

        /// <summary>
        /// パケット内の文字列の文字数（終端を含む）
        /// </summary>
        internal const int StringLength = 256;

        /// <summary>
        /// 要求コマンド
        /// </summary>
        public CommandCode Command;

        /// <summary>
        /// 通信プロトコル
        /// </summary>
        public uint Protocol;

        /// <summary>
        /// 要求内容（各要求パケットを変換したバイト列）
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MessageSize)]
        public byte[] message;
    }
}
