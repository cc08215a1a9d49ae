/*
 * Loads a native library when constructed, picking the file name by process bitness, and binds its
 * exported functions as Cdecl delegates. Initialize finds one export by name through
 * GetProcAddress, and that function then returns more function pointers by numeric id. An init
 * function fetched this way must return Success before the four query functions are bound. Each
 * query method returns NotAvailable while its delegate is null; otherwise it marshals its argument
 * into CoTaskMem memory, calls the native function, copies results back only on Success and frees
 * the memory. Dispose releases the module handle that LoadLibrary returned.
 */
using System;
using System.Runtime.InteropServices;

internal sealed class NativeLoader : IDisposable
{
    /// <summary>
    /// Stays zero when LoadLibrary fails, so Dispose skips FreeLibrary for a library that never
    /// loaded.
    /// </summary>
    private nint moduleHandle = IntPtr.Zero;
    /// <summary>
    /// Each query delegate stays null unless init returned Success and the lookup for its id gave a
    /// non-zero pointer, and the query methods test for that null.
    /// </summary>
    private ArrayQueryProc arrayQuery;
    private UintQueryProc uintQuery;
    private StringQueryProc stringQuery;
    private StructQueryProc structQuery;
    private InitProc init;
    /// <summary>
    /// Set only when the named export is found; every other delegate is obtained through it, so
    /// with this null nothing else gets bound.
    /// </summary>
    private GetProcProc getProc;
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate ResultCode UintQueryProc(nint handle, ref uint value);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate ResultCode StringQueryProc(nint handle, nint buffer);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate ResultCode ArrayQueryProc(nint handles, ref uint count);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate ResultCode InitProc();
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate ResultCode StructQueryProc(nint handle, uint p1, nint record);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate nint GetProcProc(uint id);
    [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
    private extern static nint GetProcAddress(nint module, string procName);
    [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Unicode, SetLastError = true)]
    private extern static nint LoadLibrary(string fileName);
    [DllImport("kernel32.dll", EntryPoint = "FreeLibrary", CharSet = CharSet.Unicode, SetLastError = true)]
    private extern static int FreeLibrary(nint module);
    public NativeLoader()
    {
        // An IntPtr.Size of 8 means a 64-bit process, so the library file chosen matches the
        // bitness of the running process.
        this.Initialize((IntPtr.Size == 8 ? StringResolver.ResolveString(-71950545) : StringResolver.ResolveString(-71950497)));
    }
    /// <summary>
    /// Decodes at most count bytes from offset and stops at the first zero byte; with no zero, all
    /// count bytes are decoded with the system ANSI code page.
    /// </summary>
    internal string ReadAnsiString(byte[] bytes, int offset, int count)
    {
        int num = offset + count;
        for (int i2 = offset; i2 < num; i2++)
        {
            if (bytes[i2] == 0)
            {
                return System.Text.Encoding.Default.GetString(bytes, offset, i2 - offset);
            }
        }
        return System.Text.Encoding.Default.GetString(bytes, offset, count);
    }
    public void Dispose()
    {
        if (this.moduleHandle != IntPtr.Zero)
        {
            FreeLibrary(this.moduleHandle);
        }
    }
    /// <summary>
    /// The caller must size handles beforehand, and count goes to the native call by reference, so
    /// whatever that call writes to count reaches the caller even when the result is not Success.
    /// </summary>
    internal ResultCode QueryArray(ref nint[] handles, ref uint count)
    {
        ResultCode result = ResultCode.NotAvailable;
        if (this.arrayQuery != null)
        {
            // The buffer holds handles.Length handles; an empty array throws at handles[0].
            nint intPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(handles[0]) * handles.Length);
            result = this.arrayQuery(intPtr, ref count);
            if (result == ResultCode.Success)
            {
                // Exactly handles.Length entries are copied back, whatever the native call leaves in
                // count.
                Marshal.Copy(intPtr, handles, 0, handles.Length);
            }
            Marshal.FreeCoTaskMem(intPtr);
        }
        return result;
    }
    internal ResultCode QueryUint(nint handle, ref int value)
    {
        ResultCode result = ResultCode.NotAvailable;
        if (this.uintQuery != null)
        {
            uint num = 0u;
            result = this.uintQuery(handle, ref num);
            if (result == ResultCode.Success)
            {
                // Convert.ToInt32 throws OverflowException for values above int.MaxValue, so
                // 3000000000 throws instead of wrapping to a negative number.
                value = Convert.ToInt32(num);
            }
        }
        return result;
    }
    internal ResultCode QueryString(nint handle, ref string value)
    {
        ResultCode result = ResultCode.NotAvailable;
        if (this.stringQuery != null)
        {
            // The native function gets only a pointer and no length, so the buffer is a fixed 64
            // bytes, and ReadAnsiString keeps all 64 when no zero byte appears.
            byte[] array = new byte[64];
            nint intPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(array[0]) * array.Length);
            result = this.stringQuery(handle, intPtr);
            // The buffer is copied before it is freed, whatever the result, but value changes only
            // on Success.
            Marshal.Copy(intPtr, array, 0, array.Length);
            Marshal.FreeCoTaskMem(intPtr);
            if (result == ResultCode.Success)
            {
                value = this.ReadAnsiString(array, 0, 64);
            }
        }
        return result;
    }
    internal ResultCode QueryStruct(nint handle, uint x, ref NativeInfo record)
    {
        ResultCode result = ResultCode.NotAvailable;
        if (this.structQuery != null)
        {
            // The size field is stamped before marshalling, so the native side receives
            // NativeInfo's marshalled size with bit 16 set (see StructSize).
            record.layoutSize = StructSize.LayoutSize;
            nint intPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(NativeInfo)));
            Marshal.StructureToPtr(record, intPtr, true);
            result = this.structQuery(handle, 15u, intPtr);
            if (result == ResultCode.Success)
            {
                // record is replaced only on Success; on failure it keeps the stamped input.
                record = (NativeInfo)Marshal.PtrToStructure(intPtr, typeof(NativeInfo));
            }
            Marshal.FreeCoTaskMem(intPtr);
        }
        return result;
    }
    internal void Initialize(string fileName)
    {
        // When this returns zero every delegate stays null, and every query then returns
        // NotAvailable.
        this.moduleHandle = LoadLibrary(fileName);
        if (this.moduleHandle != IntPtr.Zero)
        {
            nint intPtr = GetProcAddress(this.moduleHandle, StringResolver.ResolveString(-71950531));
            if (intPtr != IntPtr.Zero)
            {
                this.getProc = (GetProcProc)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(GetProcProc));
            }
            if (this.getProc != null)
            {
                // Init is fetched and called before any query id is looked up; any result other
                // than Success leaves all four queries unbound.
                nint intPtr2 = this.getProc(22079528u);
                if (intPtr2 != IntPtr.Zero)
                {
                    this.init = (InitProc)Marshal.GetDelegateForFunctionPointer(intPtr2, typeof(InitProc));
                    if (this.init != null && this.init() == ResultCode.Success)
                    {
                        // intPtr is reused for each lookup, and each delegate is bound on its own,
                        // so one missing id leaves only that query returning NotAvailable.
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
