/*
 * Stores NativeInfo's marshalled size with bit 16 set; a 40-byte struct gives 65576.
 */
using System.Runtime.InteropServices;

internal sealed class StructSize
{
    public static uint LayoutSize = (uint)(Marshal.SizeOf(typeof(NativeInfo)) | 0x00010000);
}
