using System;
using System.Runtime.InteropServices;

/// <summary>
/// Loads the native audio module that matches the process width and resolves its exported functions on demand.
/// </summary>
internal sealed class NativeModuleLoader {
    internal AllocateMemoryDelegate Allocator;
    internal InitializeDelegate InitializeFunction;
    internal bool InitializeResolved;
    internal ReleaseDelegate ReleaseFunction;
    internal bool ReleaseResolved;
    internal ResetDelegate ResetFunction;
    internal bool ResetResolved;
    internal StartDelegate StartFunction;
    internal bool StartResolved;
    internal StopDelegate StopFunction;
    internal bool StopResolved;
    internal ShutdownDelegate ShutdownFunction;
    internal bool ShutdownResolved;
    internal OpenDeviceDelegate OpenDeviceFunction;
    internal bool OpenDeviceResolved;
    internal CloseDeviceDelegate CloseDeviceFunction;
    internal bool CloseDeviceResolved;
    internal QueryDelegate QueryFunction;
    internal bool QueryResolved;
    internal ControlDelegate ControlFunction;
    internal bool ControlResolved;

    /// <summary>
    /// GetProcAddress has only an ANSI export with no A or W variant, so the name is marshalled as
    /// ANSI and matched exactly.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
    private static extern nint GetProcAddress(nint module, string procName);

    /// <summary>
    /// With CharSet.Unicode and no ExactSpelling, the marshaller binds to LoadLibraryW, so the path
    /// is passed as UTF-16.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern nint LoadLibrary(string fileName);

    [DllImport("kernel32.dll", EntryPoint = "FreeLibrary", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern int FreeLibrary(nint module);

    /// <summary>
    /// These hold an empty path and a zero handle until LoadModule runs from the constructor.
    /// </summary>
    internal string ModulePath = string.Empty;
    internal nint ModuleHandle = IntPtr.Zero;

    public NativeModuleLoader() {
        // Holding the delegate in a field keeps it reachable for as long as this loader is.
        Allocator = new AllocateMemoryDelegate(AllocateMemory);
        // Loading happens once, here, so every getter searches the module chosen for this process
        // width.
        LoadModule();
    }

    /// <summary>
    /// Allocates a block of COM task memory.
    /// </summary>
    internal nint AllocateMemory(int size) {
        return Marshal.AllocCoTaskMem(size);
    }

    /// <summary>
    /// Frees a block of COM task memory.
    /// </summary>
    internal void FreeMemory(nint memory) {
        // A zero pointer is ignored, so freeing an unallocated block is a no-op.
        if (IntPtr.Zero != memory) {
            Marshal.FreeCoTaskMem(memory);
        }
    }

    /// <summary>
    /// Loads the 32-bit or 64-bit native module.
    /// </summary>
    internal void LoadModule() {
        // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one. A native module of the other
        // width cannot be loaded into the process.
        ModulePath = IntPtr.Size == 4 ? StringResolver.ResolveString(-71951306) : StringResolver.ResolveString(-71951327);
        // A failed load throws nothing. LoadLibrary returns zero, and that value stays in
        // ModuleHandle.
        ModuleHandle = LoadLibrary(ModulePath);
    }

    internal void UnloadModule() {
        // Only a nonzero handle from LoadLibrary is passed to FreeLibrary.
        if (ModuleHandle != IntPtr.Zero) {
            FreeLibrary(ModuleHandle);
        }
    }

    internal void Shutdown() {
        // The shutdown export runs before the module is unloaded, because its code lives in that
        // module. If the export was not found, the delegate is null and Invoke throws, so
        // UnloadModule is skipped.
        GetShutdownFunction().Invoke();
        UnloadModule();
    }

    internal static Delegate GetDelegate(nint address, Type delegateType) {
        // The delegate type must be a non-generic delegate whose signature matches the export. The
        // conversion does not check that it does.
        return Marshal.GetDelegateForFunctionPointer(address, delegateType);
    }

    internal InitializeDelegate GetInitializeFunction() {
        if (!InitializeResolved && InitializeFunction == null) {
            // The flag is set before the lookup. A missing export is searched for only once, and
            // later calls return null without calling GetProcAddress again. Every getter below
            // follows this pattern.
            InitializeResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71951349));
            if (address != IntPtr.Zero) {
                InitializeFunction = (InitializeDelegate)GetDelegate(address, typeof(InitializeDelegate));
            }
        }
        return InitializeFunction;
    }

    internal ReleaseDelegate GetReleaseFunction() {
        if (!ReleaseResolved && ReleaseFunction == null) {
            ReleaseResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71950874));
            if (address != IntPtr.Zero) {
                ReleaseFunction = (ReleaseDelegate)GetDelegate(address, typeof(ReleaseDelegate));
            }
        }
        return ReleaseFunction;
    }

    internal ResetDelegate GetResetFunction() {
        if (!ResetResolved && ResetFunction == null) {
            ResetResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71950908));
            if (address != IntPtr.Zero) {
                ResetFunction = (ResetDelegate)GetDelegate(address, typeof(ResetDelegate));
            }
        }
        return ResetFunction;
    }

    internal StartDelegate GetStartFunction() {
        if (!StartResolved && StartFunction == null) {
            StartResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71950931));
            if (address != IntPtr.Zero) {
                StartFunction = (StartDelegate)GetDelegate(address, typeof(StartDelegate));
            }
        }
        return StartFunction;
    }

    internal StopDelegate GetStopFunction() {
        if (!StopResolved && StopFunction == null) {
            StopResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71950957));
            if (address != IntPtr.Zero) {
                StopFunction = (StopDelegate)GetDelegate(address, typeof(StopDelegate));
            }
        }
        return StopFunction;
    }

    internal ShutdownDelegate GetShutdownFunction() {
        if (!ShutdownResolved && ShutdownFunction == null) {
            ShutdownResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71950995));
            if (address != IntPtr.Zero) {
                ShutdownFunction = (ShutdownDelegate)GetDelegate(address, typeof(ShutdownDelegate));
            }
        }
        return ShutdownFunction;
    }

    internal OpenDeviceDelegate GetOpenDeviceFunction() {
        if (!OpenDeviceResolved && OpenDeviceFunction == null) {
            OpenDeviceResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71951026));
            if (address != IntPtr.Zero) {
                OpenDeviceFunction = (OpenDeviceDelegate)GetDelegate(address, typeof(OpenDeviceDelegate));
            }
        }
        return OpenDeviceFunction;
    }

    internal CloseDeviceDelegate GetCloseDeviceFunction() {
        if (!CloseDeviceResolved && CloseDeviceFunction == null) {
            CloseDeviceResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71951051));
            if (address != IntPtr.Zero) {
                CloseDeviceFunction = (CloseDeviceDelegate)GetDelegate(address, typeof(CloseDeviceDelegate));
            }
        }
        return CloseDeviceFunction;
    }

    internal QueryDelegate GetQueryFunction() {
        if (!QueryResolved && QueryFunction == null) {
            QueryResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71951077));
            if (address != IntPtr.Zero) {
                QueryFunction = (QueryDelegate)GetDelegate(address, typeof(QueryDelegate));
            }
        }
        return QueryFunction;
    }

    internal ControlDelegate GetControlFunction() {
        if (!ControlResolved && ControlFunction == null) {
            ControlResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71950595));
            if (address != IntPtr.Zero) {
                ControlFunction = (ControlDelegate)GetDelegate(address, typeof(ControlDelegate));
            }
        }
        return ControlFunction;
    }
}
