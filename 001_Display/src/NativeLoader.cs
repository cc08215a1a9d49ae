using System;
using System.Runtime.InteropServices;

/// <summary>
/// Every query returns NotAvailable when loading, lookup or initialization failed, so callers must
/// check the result code.
/// </summary>
internal sealed class NativeLoader : IDisposable
{
    private nint moduleHandle = IntPtr.Zero;
    private ArrayQueryProc arrayQuery;
    private UintQueryProc uintQuery;
    private StringQueryProc stringQuery;
    private StructQueryProc structQuery;
    private InitProc init;
    private GetProcProc getProc;
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate ResultCode UintQueryProc(nint p0, ref uint p1);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate ResultCode StringQueryProc(nint p0, nint p1);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate ResultCode ArrayQueryProc(nint p0, ref uint p1);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate ResultCode InitProc();
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate ResultCode StructQueryProc(nint p0, uint p1, nint p2);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate nint GetProcProc(uint p0);
    [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
    private extern static nint GetProcAddress(nint p0, string p1);
    [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Unicode, SetLastError = true)]
    private extern static nint LoadLibrary(string p0);
    [DllImport("kernel32.dll", EntryPoint = "FreeLibrary", CharSet = CharSet.Unicode, SetLastError = true)]
    private extern static int FreeLibrary(nint p0);
    public NativeLoader()
    {
        // The pointer size picks the library name, so the native module's bitness matches the
        // process.
        this.Initialize((IntPtr.Size == 8 ? StringResolver.ResolveString(-71950545) : StringResolver.ResolveString(-71950497)));
    }
    /// <summary>
    /// Decodes at most y bytes from offset x and stops at the first zero byte; with no zero, all y
    /// bytes are decoded with the system ANSI code page.
    /// </summary>
    internal string ReadAnsiString(byte[] i, int x, int y)
    {
        int num = x + y;
        for (int i2 = x; i2 < num; i2++)
        {
            if (i[i2] == 0)
            {
                return System.Text.Encoding.Default.GetString(i, x, i2 - x);
            }
        }
        return System.Text.Encoding.Default.GetString(i, x, y);
    }
    public void Dispose()
    {
        if (this.moduleHandle != IntPtr.Zero)
        {
            FreeLibrary(this.moduleHandle);
        }
    }
    internal ResultCode QueryArray(ref nint[] i, ref uint x)
    {
        ResultCode result = ResultCode.NotAvailable;
        if (this.arrayQuery != null)
        {
            // The buffer holds i.Length handles; an empty array throws at i[0].
            nint intPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(i[0]) * i.Length);
            result = this.arrayQuery(intPtr, ref x);
            if (result == ResultCode.Success)
            {
                // Exactly i.Length entries are copied back, whatever count the native call leaves
                // in x.
                Marshal.Copy(intPtr, i, 0, i.Length);
            }
            Marshal.FreeCoTaskMem(intPtr);
        }
        return result;
    }
    internal ResultCode QueryUint(nint i, ref int x)
    {
        ResultCode result = ResultCode.NotAvailable;
        if (this.uintQuery != null)
        {
            uint num = 0u;
            result = this.uintQuery(i, ref num);
            if (result == ResultCode.Success)
            {
                // Convert.ToInt32 throws OverflowException for values above int.MaxValue.
                x = Convert.ToInt32(num);
            }
        }
        return result;
    }
    internal ResultCode QueryString(nint i, ref string x)
    {
        ResultCode result = ResultCode.NotAvailable;
        if (this.stringQuery != null)
        {
            byte[] array = new byte[64];
            nint intPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(array[0]) * array.Length);
            result = this.stringQuery(i, intPtr);
            // The buffer is copied before it is freed, whatever the result, but x changes only on
            // Success.
            Marshal.Copy(intPtr, array, 0, array.Length);
            Marshal.FreeCoTaskMem(intPtr);
            if (result == ResultCode.Success)
            {
                x = this.ReadAnsiString(array, 0, 64);
            }
        }
        return result;
    }
    internal ResultCode QueryStruct(nint i, uint x, ref NativeInfo y)
    {
        ResultCode result = ResultCode.NotAvailable;
        if (this.structQuery != null)
        {
            // The record is stamped with LayoutSize before it is copied into native memory.
            y.lv = StructSize.LayoutSize;
            nint intPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(NativeInfo)));
            Marshal.StructureToPtr(y, intPtr, true);
            result = this.structQuery(i, 15u, intPtr);
            if (result == ResultCode.Success)
            {
                // y is replaced only on Success; on failure it keeps the stamped input.
                y = (NativeInfo)Marshal.PtrToStructure(intPtr, typeof(NativeInfo));
            }
            Marshal.FreeCoTaskMem(intPtr);
        }
        return result;
    }
    internal void Initialize(string i)
    {
        this.moduleHandle = LoadLibrary(i);
        if (this.moduleHandle != IntPtr.Zero)
        {
            // Only this export is found by name; all the others are resolved through it by numeric
            // id.
            nint intPtr = GetProcAddress(this.moduleHandle, StringResolver.ResolveString(-71950531));
            if (intPtr != IntPtr.Zero)
            {
                this.getProc = (GetProcProc)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(GetProcProc));
            }
            if (this.getProc != null)
            {
                nint intPtr2 = this.getProc(22079528u);
                if (intPtr2 != IntPtr.Zero)
                {
                    this.init = (InitProc)Marshal.GetDelegateForFunctionPointer(intPtr2, typeof(InitProc));
                    // The query functions are looked up only after init returns Success; otherwise
                    // every query delegate stays null.
                    if (this.init != null && this.init() == ResultCode.Success)
                    {
                        intPtr = this.getProc(3853292063u);
                        if (intPtr != IntPtr.Zero)
                        {
                            this.arrayQuery = (ArrayQueryProc)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(ArrayQueryProc));
                        }
                        intPtr = this.getProc(3471740575u);
                        if (intPtr != IntPtr.Zero)
                        {
                            this.stringQuery = (StringQueryProc)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(StringQueryProc));
                        }
                        intPtr = this.getProc(3814984278u);
                        if (intPtr != IntPtr.Zero)
                        {
                            this.structQuery = (StructQueryProc)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(StructQueryProc));
                        }
                        intPtr = this.getProc(3494429617u);
                        if (intPtr != IntPtr.Zero)
                        {
                            this.uintQuery = (UintQueryProc)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(UintQueryProc));
                        }
                    }
                }
            }
        }
    }
}
