using System.Runtime.InteropServices;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// バッチ処理実行要求パケット
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Size = RequestPacket.MessageSize)]
    public struct BatchExecuteRequestPacket
    {
        /// <summary>
        /// Phase2インストールフラグ
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string Phase2Flag;

        /// <summary>
        /// Proc2実行状態フラグ
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RequestPacket.StringLength)]
        public string Proc2Flag;
    }
}
