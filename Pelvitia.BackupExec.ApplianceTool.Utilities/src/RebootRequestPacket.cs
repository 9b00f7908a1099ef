using System.Runtime.InteropServices;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// リブート・シャットダウン要求パケット
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Size = RequestPacket.MessageSize)]
    public struct RebootRequestPacket
    {
        /// <summary>
        /// 0：リブート、1：シャットダウン
        /// </summary>
        public uint Mode;
    }
}
