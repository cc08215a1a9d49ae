/*
 * Loads one of two native modules, chosen by the process's pointer size, and turns its exported
 * functions into managed delegates when they are first requested. The constructor loads the
 * module, and each Get...Function method then resolves one export with GetProcAddress and caches
 * the delegate in its field. A Resolved flag beside each field makes sure every export is looked
 * up at most once, and a missing export leaves its delegate null. Shutdown calls the module's own
 * shutdown export and then releases the library.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Loads the native graphics-driver module that matches the process width and resolves its exported functions on demand.
/// </summary>
internal sealed class NativeModuleLoader {
    /// <summary>
    /// Because this delegate is bound to AllocateMemory and kept in a field, it stays reachable for
    /// as long as the loader does.
    /// </summary>
    internal AllocateMemoryDelegate Allocator;
    internal AdapterActiveDelegate AdapterActiveFunction;
    /// <summary>
    /// Each Function/Resolved pair caches one export. The flag records that a lookup was tried, so
    /// an export that is missing, and whose delegate is therefore still null, is not searched for
    /// again.
    /// </summary>
    internal bool AdapterActiveResolved;
    internal AdapterInfoDelegate AdapterInfoFunction;
    internal bool AdapterInfoResolved;
    internal AdapterCountDelegate AdapterCountFunction;
    internal bool AdapterCountResolved;
    internal StartDelegate StartFunction;
    internal bool StartResolved;
    internal CreateDelegate CreateFunction;
    internal bool CreateResolved;
    internal ShutdownDelegate ShutdownFunction;
    internal bool ShutdownResolved;
    internal ActivityDelegate ActivityFunction;
    internal bool ActivityResolved;
    internal FanSpeedDelegate FanSpeedFunction;
    internal bool FanSpeedResolved;
    internal FanSpeedInfoDelegate FanSpeedInfoFunction;
    internal bool FanSpeedInfoResolved;
    internal TemperatureDelegate TemperatureFunction;
    internal bool TemperatureResolved;

    /// <summary>
    /// Export names are ANSI strings. ExactSpelling stops the marshaler from adding an A or W
    /// suffix to GetProcAddress, which exists only under that one name.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
    private static extern nint GetProcAddress(nint module, string procName);

    /// <summary>
    /// ExactSpelling is not set and CharSet is Unicode, so the marshaler binds this to the
    /// wide-character LoadLibraryW.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern nint LoadLibrary(string fileName);

    [DllImport("kernel32.dll", EntryPoint = "FreeLibrary", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern int FreeLibrary(nint module);

    /// <summary>
    /// ModulePath stays empty and ModuleHandle stays zero until LoadModule runs. If LoadLibrary
    /// fails, ModuleHandle remains zero.
    /// </summary>
    internal string ModulePath = string.Empty;
    internal nint ModuleHandle = IntPtr.Zero;

    /// <summary>
    /// The allocator delegate is created before the module is loaded, so it exists whether or not
    /// the load succeeds.
    /// </summary>
    public NativeModuleLoader() {
        Allocator = new AllocateMemoryDelegate(AllocateMemory);
        LoadModule();
    }

    /// <summary>
    /// Allocates a block of COM task memory.
    /// </summary>
    internal nint AllocateMemory(int size) {
        // Marshal.AllocCoTaskMem throws OutOfMemoryException instead of returning zero when the
        // allocation fails.
        return Marshal.AllocCoTaskMem(size);
    }

    /// <summary>
    /// Frees a block of COM task memory.
    /// </summary>
    internal void FreeMemory(nint memory) {
        // A zero pointer is skipped, so passing the result of a failed or never-made allocation
        // does nothing.
        if (IntPtr.Zero != memory) {
            Marshal.FreeCoTaskMem(memory);
        }
    }

    /// <summary>
    /// Loads the 32-bit or 64-bit native module.
    /// </summary>
    internal void LoadModule() {
        // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one. A native module can only be
        // loaded into a process of the same width, so the path is picked to match.
        ModulePath = IntPtr.Size == 4 ? StringResolver.ResolveString(-71951306) : StringResolver.ResolveString(-71951327);
        // LoadLibrary reports failure by returning zero rather than by throwing, and the caller
        // does not check for it here.
        ModuleHandle = LoadLibrary(ModulePath);
    }

    internal void UnloadModule() {
        // FreeLibrary runs only for a handle that was actually obtained.
        if (ModuleHandle != IntPtr.Zero) {
            FreeLibrary(ModuleHandle);
        }
    }

    /// <summary>
    /// The module's shutdown export has to be called before FreeLibrary, because unloading the
    /// library unmaps the code that this delegate points to.
    /// </summary>
    internal void Shutdown() {
        GetShutdownFunction().Invoke();
        UnloadModule();
    }

    /// <summary>
    /// Marshal.GetDelegateForFunctionPointer wraps a raw function address in a delegate of the
    /// given type. That type must be a non-generic delegate type whose signature matches the native
    /// export.
    /// </summary>
    internal static Delegate GetDelegate(nint address, Type delegateType) {
        return Marshal.GetDelegateForFunctionPointer(address, delegateType);
    }

    internal AdapterActiveDelegate GetAdapterActiveFunction() {
        // The lookup runs only when no attempt has been made yet and no delegate is cached.
        if (!AdapterActiveResolved && AdapterActiveFunction == null) {
            // The flag is set before the lookup, so a failed lookup is not retried on later calls.
            AdapterActiveResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71951349));
            // GetProcAddress returns zero when the module has no export with that name, and in
            // that case the getter returns null.
            if (address != IntPtr.Zero) {
                AdapterActiveFunction = (AdapterActiveDelegate)GetDelegate(address, typeof(AdapterActiveDelegate));
            }
        }
        return AdapterActiveFunction;
    }

    internal AdapterInfoDelegate GetAdapterInfoFunction() {
        if (!AdapterInfoResolved && AdapterInfoFunction == null) {
            AdapterInfoResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71950874));
            if (address != IntPtr.Zero) {
                AdapterInfoFunction = (AdapterInfoDelegate)GetDelegate(address, typeof(AdapterInfoDelegate));
            }
        }
        return AdapterInfoFunction;
    }

    internal AdapterCountDelegate GetAdapterCountFunction() {
        if (!AdapterCountResolved && AdapterCountFunction == null) {
            AdapterCountResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71950908));
            if (address != IntPtr.Zero) {
                AdapterCountFunction = (AdapterCountDelegate)GetDelegate(address, typeof(AdapterCountDelegate));
            }
        }
        return AdapterCountFunction;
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

    internal CreateDelegate GetCreateFunction() {
        if (!CreateResolved && CreateFunction == null) {
            CreateResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71950957));
            if (address != IntPtr.Zero) {
                CreateFunction = (CreateDelegate)GetDelegate(address, typeof(CreateDelegate));
            }
        }
        return CreateFunction;
    }

    /// <summary>
    /// Shutdown depends on this getter, and this export is resolved at that point if it was not
    /// requested earlier.
    /// </summary>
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

    internal ActivityDelegate GetActivityFunction() {
        if (!ActivityResolved && ActivityFunction == null) {
            ActivityResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71951026));
            if (address != IntPtr.Zero) {
                ActivityFunction = (ActivityDelegate)GetDelegate(address, typeof(ActivityDelegate));
            }
        }
        return ActivityFunction;
    }

    internal FanSpeedDelegate GetFanSpeedFunction() {
        if (!FanSpeedResolved && FanSpeedFunction == null) {
            FanSpeedResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71951051));
            if (address != IntPtr.Zero) {
                FanSpeedFunction = (FanSpeedDelegate)GetDelegate(address, typeof(FanSpeedDelegate));
            }
        }
        return FanSpeedFunction;
    }

    internal FanSpeedInfoDelegate GetFanSpeedInfoFunction() {
        if (!FanSpeedInfoResolved && FanSpeedInfoFunction == null) {
            FanSpeedInfoResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71951077));
            if (address != IntPtr.Zero) {
                FanSpeedInfoFunction = (FanSpeedInfoDelegate)GetDelegate(address, typeof(FanSpeedInfoDelegate));
            }
        }
        return FanSpeedInfoFunction;
    }

    /// <summary>
    /// Like the other getters, this one resolves its export only once, on the first call.
    /// </summary>
    internal TemperatureDelegate GetTemperatureFunction() {
        if (!TemperatureResolved && TemperatureFunction == null) {
            TemperatureResolved = true;
            nint address = GetProcAddress(ModuleHandle, StringResolver.ResolveString(-71950595));
            if (address != IntPtr.Zero) {
                TemperatureFunction = (TemperatureDelegate)GetDelegate(address, typeof(TemperatureDelegate));
            }
        }
        return TemperatureFunction;
    }
}
