/*
 * Converts between a structure and its raw bytes by marshaling through a temporary block of
 * unmanaged memory. ToByteArray lays the object out in its marshaled form and copies the bytes
 * back into a managed array. ToStructure does the reverse for a given type and rejects a buffer
 * whose length differs from that type's marshaled size. Both methods free the unmanaged block in
 * finally, even when marshaling throws.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    ///--------------------------------------------------------------------------
    ///<summary>
    ///    パケットクラス間変換クラス
    ///</summary>
    ///--------------------------------------------------------------------------
    public class PacketConverter
    {
        public byte[] ToByteArray(object packet)
        {
            IntPtr p = IntPtr.Zero;
            byte[] packetToByte = null;
            try
            {
                int dataSize = Marshal.SizeOf(packet);
                p = Marshal.AllocHGlobal(dataSize);
                // false because the freshly allocated block holds no earlier structure whose
                // fields would need freeing first.
                Marshal.StructureToPtr(packet, p, false);
                packetToByte = new byte[dataSize];
                Marshal.Copy(p, packetToByte, 0, dataSize);
            }
            finally
            {
                if (IntPtr.Zero != p)
                {
                    Marshal.FreeHGlobal(p);
                }
            }
            return packetToByte;
        }

        public object ToStructure(byte[] buff, Type dataType)
        {
            object structure = null;
            IntPtr p = IntPtr.Zero;
            try
            {
                int dataSize = Marshal.SizeOf(dataType);
                if (dataSize != buff.Length)
                {
                    throw new ArgumentException("Data Size is invalid.");
                }
                p = Marshal.AllocHGlobal(dataSize);
                Marshal.Copy(buff, 0, p, dataSize);
                structure = Marshal.PtrToStructure(p, dataType);
            }
            finally
            {
                if (IntPtr.Zero != p)
                {
                    Marshal.FreeHGlobal(p);
                }
            }
            return structure;
        }
    }
}
