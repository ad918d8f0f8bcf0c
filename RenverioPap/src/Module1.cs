internal partial class Module1
{
    /// <summary>
    /// Each static field in this group carries FixedAddressValueType, so the runtime keeps it at
    /// one address for the life of the app domain and native code may hold a pointer to it.
    /// ResetVtablesProgress sets this one back to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static c.Progress VtablesProgress;
    /// <summary>
    /// DomainUnload swaps this to 1 with Interlocked.Exchange and runs the exit callbacks only when
    /// the value it replaced was 0, so a repeated unload event does nothing. ResetUninitializedFlag
    /// returns it to 0 and allows one more run. Interlocked.Exchange has no bool overload, so the
    /// flag is held as an int.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static int UninitializedFlag;
    /// <summary>
    /// ResetNativeProgress sets this back to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static c.Progress NativeProgress;
    /// <summary>
    /// While this is 0, DomainUnload returns at once without touching UninitializedFlag or the
    /// reference count ajf. ResetInitializedFlag puts it back to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static int InitializedFlag;
    /// <summary>
    /// ResetPerProcessProgress sets this back to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static c.Progress PerProcessProgress;
    /// <summary>
    /// ResetModuleFlag sets this to false.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static bool ModuleFlag;
    /// <summary>
    /// ResetPerAppDomainProgress sets this back to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static c.Progress PerAppDomainProgress;
    /// <summary>
    /// Kernel32 DecodePointer reverses EncodePointer within the same process. _atexit_helper
    /// decodes the stored begin and end of an exit list before it reads or writes entries, because
    /// the stored values are not usable as addresses until decoded. The reliability contract
    /// declares that the call does not corrupt state, which lets it run inside constrained regions.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")] [System.Security.SecurityCritical, System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)] public unsafe static extern void* DecodePointer(void* _Ptr);
    /// <summary>
    /// End of the app-domain exit list, one slot past the last entry and held in encoded form.
    /// _initatexit_app_domain sets it equal to the begin pointer, which marks the list as empty.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Kernel32 EncodePointer scrambles a pointer with a per-process value. Each store of exit-list
    /// bounds in this class goes through it, and each read in _atexit_helper goes back through
    /// DecodePointer, so the two calls must stay paired.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")] [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success), System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical] public unsafe static extern void* EncodePointer(void* _Ptr);
    /// <summary>
    /// Raw value of the GCHandle that holds the lock object. GetLock returns null while it is null
    /// and otherwise rebuilds the GCHandle from it. SetLock clears it before aqx stores a new
    /// object.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal unsafe static void* LockHandle;
    /// <summary>
    /// Number of AddLockReference calls not yet matched by ReleaseLockReference. AddLockReference
    /// sets it to 0 whenever it creates a new lock object, so the first reference makes it 1, and
    /// when ReleaseLockReference brings it back to 0 it calls aqz.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static int LockRefCount;
    /// <summary>
    /// Capacity of the app-domain exit list, counted in 4-byte entries rather than bytes.
    /// _initatexit_app_domain starts it at 32 for a 128-byte block, and _atexit_helper raises it
    /// when a list grows.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Start of the app-domain exit list in encoded form, pointing at a block from
    /// Marshal.AllocHGlobal. A list grown through _atexit_helper may move to a new block, and the
    /// helper stores the new start back through the begin pointer it was given.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// MethodImplOptions.Unmanaged without DllImport means the body is native code in this module,
    /// called with the declared signature unchanged; the same holds for each declaration here
    /// marked that way. SuppressUnmanagedCodeSecurity removes the unmanaged-code permission stack
    /// walk on each call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern static void InitializeNative();
    /// <summary>
    /// This overload takes only the pointer, and a second overload further down also takes a uint.
    /// ClearBuffer, FreeBuffer, ClearArray and DestroyFormatter pass it the data pointer read from
    /// the first word of their structures.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void FreeMemory(void* p0);
    /// <summary>
    /// The Construct methods in this list take the storage to set up as their first argument and
    /// hand back a pointer of the same type, so the caller supplies the memory. The Destroy methods
    /// take the same kind of pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Date* ConstructDate(Date* p0);
    /// <summary>
    /// ConstructTime has three overloads: one with no source, one taking a String and one taking an
    /// sbyte pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Time* ConstructTime(Time* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Adresse* ConstructAdresse(Adresse* p0, Adresse* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringClone(String* p0);
    /// <summary>
    /// The bool parameters are marshaled as one byte (UnmanagedType.U1) to match a native one-byte
    /// boolean rather than the four-byte Win32 BOOL. The same attribute appears on each bool
    /// parameter and bool return value in this list.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringConvert(String* p0, String* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringLeft(String* p0, String* p1, uint p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void StringSetCase(String* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);
    /// <summary>
    /// With SetLastError set to true, the runtime saves the thread's last error after each call so
    /// that Marshal.GetLastWin32Error can read it. Cdecl means the caller removes the arguments
    /// from the stack. The standard C rand returns a value from 0 to RAND_MAX.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern static int rand();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool BankIsValid(Bank* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DestroyStringArray(StringArray* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static StringArray* ConstructStringArray(StringArray* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DestroyDwordArray(DwordArray* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static DwordArray* ConstructDwordArray(DwordArray* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void ClearDateTime(DateTime* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool DateTimeIsValid(DateTime* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringAdd(String* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringTrim(String* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringNormalize(String* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringAssignFrom(String* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void ArchiveWrite(Archive* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringRight(String* p0, uint p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringMid(String* p0, String* p1, uint p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Time* ConstructTime(Time* p0, String* p1);
    /// <summary>
    /// StringToManaged, NativeStringToManaged and ConvertToManagedString all copy from the
    /// character pointer this returns into a new managed string.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static sbyte* StringCStr(String* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Time* ConstructTime(Time* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Date* ConstructDate(Date* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringPad(String* p0, String* p1, uint p2, sbyte p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int StringCompare(String* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int StringToInt(String* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int StringFind(String* p0, sbyte p1);
    /// <summary>
    /// StringEquals has three overloads: a second String, a single sbyte character, or an sbyte
    /// pointer. Each returns a one-byte bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool StringEquals(String* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringAssign(String* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringReplace(String* p0, String* p1, sbyte* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringConcat(String* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void ConstructException(sbyte* p0, Exception* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool StringEquals(String* p0, sbyte p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringAppend(String* p0, sbyte p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool StringContains(String* p0, sbyte p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static ushort DateYear(Date* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static byte DateMonth(Date* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static byte DateDay(Date* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DestroyMemoryArchive(MemoryArchive* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static MemoryArchive* ConstructMemoryArchive(MemoryArchive* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool StringEndsWith(String* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool StringEqualsNoCase(String* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DestroyException(Exception* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringSubstitute(String* p0, String* p1, String* p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p4);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void FormatterSetFormat(Formatter* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void ParserParse(Parser* p0, String* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void AdrMakrosSetAddress(AdrMakros* p0, Adresse* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Formatter* ConstructFormatter(Formatter* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DestroyParser(Parser* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Parser* ConstructParser(Parser* p0, Substituter* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static AdrMakros* ConstructAdrMakros(AdrMakros* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringConcat(String* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringConcatTo(String* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool StringContains(String* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringAssign(String* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringConcatTo(String* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool StringEquals(String* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringPadFormat(String* p0, String* p1, sbyte p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3, sbyte p4);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool StringMatches(String* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringConcatChars(String* p0, sbyte* p1, String* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool AdresseEquals(Adresse* p0, Adresse* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Adresse* ConstructAdresse(Adresse* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void __CxxUnregisterExceptionObject(void* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern static int __CxxQueryExceptionSize();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int __CxxDetectRethrow(void* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int __CxxRegisterExceptionObject(void* p0, void* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
    /// <summary>
    /// The @ prefix lets the C# keyword new serve as the method name. The size is a uint byte
    /// count.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void* @new(uint p0);
    /// <summary>
    /// _CxxThrowException uses StdCall, unlike the Cdecl runtime helpers declared around it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void _CxxThrowException(void* p0, _s__ThrowInfo* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void FreeMemory(void* p0, uint p1);
    /// <summary>
    /// delete is not a C# keyword, so it needs no @. The two empty three-argument delete methods
    /// further down overload this name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void delete(void* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DestroyValue(Value* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Value* ConstructValue(Value* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringAppend(String* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringUpper(String* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringReplace(String* p0, String* p1, String* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool StringIsEmpty(String* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringAssign(String* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringAppend(String* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool StringIsNumeric(String* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static uint StringLength(String* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* ConstructString(String* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* ConstructString(String* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DestroyString(String* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* ConstructString(String* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DateTimeParse(DateTime* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DestroyDateTime(DateTime* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Lohnart* RenverioGetLohnart(Renverio* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static RenverioFileHeader* RenverioGetFileHeader(Renverio* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int RenverioCount(Renverio* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Renverio* ConstructRenverio(Renverio* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DestroyDate(Date* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static MemoryException* ConstructMemoryException(MemoryException* p0);
    /// <summary>
    /// The size is a uint byte count, so one call can request at most 4294967295 bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void* AllocateMemory(uint p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringJoinPath(String* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void SerializeBuffer(Archive* p0, dg* p1, String* p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3, String* p4, int p5);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void SerializeBuffer(Archive* p0, dg* p1, String* p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3, String* p4);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Date* ParseDate(Date* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DestroyFixed(Fixed* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* ConstructFixed(Fixed* p0, long p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* FixedAssign(Fixed* p0, Fixed* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Zahlung* ConstructZahlung(Zahlung* p0);
    /// <summary>
    /// ParseRange writes two long values through its pointer arguments and also returns a String
    /// pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* ParseRange(String* p0, long* p1, long* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringBuildPath(String* p0, String* p1);
    /// <summary>
    /// Standard C memcpy copies p2 bytes from p1 to p0 and returns p0. The two regions must not
    /// overlap, unlike with memmove further down.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void* memcpy(void* p0, void* p1, uint p2);
    /// <summary>
    /// Standard C memset fills p2 bytes at p0 with the low byte of p1 and returns p0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void* memset(void* p0, int p1, uint p2);
    /// <summary>
    /// GDI TextOutA draws p4 single-byte characters from p3 at position p1, p2 on the device
    /// context. The A suffix means ANSI text, and a nonzero return means success.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int TextOutA(HDC__* p0, int p1, int p2, sbyte* p3, int p4);
    /// <summary>
    /// SelectClipRgn sets the clipping region of the device context, and a null region removes
    /// clipping.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int SelectClipRgn(HDC__* p0, HRGN__* p1);
    /// <summary>
    /// CreateRectRgn makes a rectangular region from left, top, right and bottom. The region stays
    /// allocated until it is passed to DeleteObject.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static HRGN__* CreateRectRgn(int p0, int p1, int p2, int p3);
    /// <summary>
    /// SetTextAlign returns the previous alignment flags, or GDI_ERROR on failure.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static uint SetTextAlign(HDC__* p0, uint p1);
    /// <summary>
    /// SelectObject puts a GDI object into the device context and returns the object it replaced.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void* SelectObject(HDC__* p0, void* p1);
    /// <summary>
    /// DeleteObject frees a GDI object such as a font, brush, bitmap or region, and returns 0 on
    /// failure.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int DeleteObject(void* p0);
    /// <summary>
    /// CreateFontA takes fourteen values in this order: height, width, escapement, orientation and
    /// weight, then italic, underline, strike-out, character set, output precision, clip precision,
    /// quality and pitch-and-family, and last a face name as ANSI text.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static HFONT__* CreateFontA(int p0, int p1, int p2, int p3, int p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12, sbyte* p13);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void StringClear(String* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void StringDelete(String* p0, int p1, int p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool StringEqualsNoCase(String* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DestroyFile(File* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static File* ConstructFile(File* p0);
    /// <summary>
    /// HideCaret, SetCaretPos, ShowCaret and CreateCaret are the Win32 caret calls. Hiding nests,
    /// so each HideCaret needs a matching ShowCaret before the caret appears again.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int HideCaret(HWND__* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern static int SetCaretPos(int p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int ShowCaret(HWND__* p0);
    /// <summary>
    /// CreateCaret with a null bitmap makes a solid caret of width p2 and height p3 for the window.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int CreateCaret(HWND__* p0, HBITMAP__* p1, int p2, int p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern static int abs(int p0);
    /// <summary>
    /// BitBlt copies a p3 by p4 rectangle from the source context at p6, p7 to the destination at
    /// p1, p2, and combines the pixels with the raster operation in p8.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8);
    /// <summary>
    /// FillRect paints the rectangle with the brush, leaving the right and bottom edges unfilled.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int FillRect(HDC__* p0, tagRECT* p1, HBRUSH__* p2);
    /// <summary>
    /// CreateCompatibleBitmap gives the bitmap the same format as the given device context. That
    /// matters when the bitmap is selected into a memory context from CreateCompatibleDC.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static HBITMAP__* CreateCompatibleBitmap(HDC__* p0, int p1, int p2);
    /// <summary>
    /// SetBkMode takes 1 for transparent or 2 for opaque. Transparent mode stops text output from
    /// painting a background box. The call returns the previous mode.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int SetBkMode(HDC__* p0, int p1);
    /// <summary>
    /// CreateCompatibleDC makes a memory device context, and a bitmap must be selected into it
    /// before anything can be drawn there.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static HDC__* CreateCompatibleDC(HDC__* p0);
    /// <summary>
    /// CreateSolidBrush takes a COLORREF in the 0x00BBGGRR layout, so red sits in the lowest byte.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static HBRUSH__* CreateSolidBrush(uint p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void ParseDateParts(String* p0, int* p1, int* p2, int* p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* ConstructFixed(Fixed* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void ShowMessage(int p0, String* p1, String* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void ReportMessage(String* p0, String* p1, String* p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern static int CompareValues(int p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern static int GetCounter();
    /// <summary>
    /// ElsterSend takes thirteen arguments, among them a ProgressCallback pointer and a one-byte
    /// bool, and returns a String pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* ElsterSend(ElsterCoala* p0, String* p1, String* p2, String* p3, String* p4, sbyte* p5, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p6, ProgressCallback* p7, int p8, sbyte* p9, int p10, sbyte* p11, sbyte* p12);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static ElsterCoala* ConstructElsterCoala(ElsterCoala* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* ElsterValidate(ElsterCoala* p0, String* p1, String* p2, String* p3, String* p4, String* p5, sbyte* p6);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void ElsterTransfer(ElsterCoala* p0, String* p1, String* p2, String* p3, String* p4, sbyte* p5, int p6);
    /// <summary>
    /// FixedIsNonZero returns a one-byte bool, and CalculateTaxableWage turns that result into 1 or
    /// 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool FixedIsNonZero(Fixed* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool FixedEquals(Fixed* p0, Fixed* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* FixedAddAssign(Fixed* p0, Fixed* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* FixedSubtractAssign(Fixed* p0, Fixed* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* FixedMultiplyAssign(Fixed* p0, Fixed* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* FixedDivide(Fixed* p0, Fixed* p1, int p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool FixedEquals(Fixed* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* FixedMultiply(Fixed* p0, Fixed* p1, int p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* FixedMultiply(Fixed* p0, Fixed* p1, Fixed* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool FixedGreaterThan(Fixed* p0, Fixed* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* ConstructFixed(Fixed* p0, Fixed* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* FixedRound(Fixed* p0, Fixed* p1, int p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* FixedAdd(Fixed* p0, Fixed* p1, Fixed* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* FixedSubtract(Fixed* p0, Fixed* p1, int p2);
    /// <summary>
    /// FixedGetValue writes the value into the int that its second argument points to.
    /// CalculateWageTax uses it to hand three results back to its caller.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void FixedGetValue(Fixed* p0, int* p1);
    /// <summary>
    /// This int overload lets CalculateWageTax compare the factor with 0 without building a Fixed
    /// for the 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool FixedGreaterThan(Fixed* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* FixedAssign(Fixed* p0, int p1);
    /// <summary>
    /// Standard ltoa converts p0 to text in radix p2, writes it into buffer p1 and returns p1. The
    /// buffer must hold every digit, a sign and the terminating zero, which for radix 10 is up to
    /// 12 bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static sbyte* ltoa(int p0, sbyte* p1, int p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int CharsToInt(sbyte* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static sbyte* IntToChars(int p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static DateTime* ConstructDateTime(DateTime* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Row* ConstructRow(Row* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* ConstructFixed(Fixed* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void FixedGetValue(Fixed* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool StringStartsWith(String* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* DateTimeFormat(DateTime* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DestroyField(Field* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Field* ConstructField(Field* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern static void CleanupNative();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void ConstructException(String* p0, Exception* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static sbyte* GetVersionText();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* FixedParse(Fixed* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Fixed* FixedNegate(Fixed* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void FixedFormat(Fixed* p0, String* p1, byte p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool TokenizerNext(StringTokenizer* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DestroyTokenizer(StringTokenizer* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static StringTokenizer* ConstructTokenizer(StringTokenizer* p0, String* p1, sbyte p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool ClientHasFeature(Client* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int StringFind(String* p0, String* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static MemoryArchive* ConstructMemoryArchive(MemoryArchive* p0, MemoryArchive* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* FormatDate(String* p0, int p1, int p2, int p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DestroyNrVergabe(NrVergabe* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static NrVergabe* ConstructNrVergabe(NrVergabe* p0, int p1, int p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Field* RowGetField(Row* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DestroyRow(Row* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringAssign(String* p0, uint p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool StringStartsWith(String* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static Database* ConstructDatabase(Database* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool FileExists(q_file_system* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal extern unsafe static bool DirectoryExists(q_file_system* p0, String* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static String* StringExpand(String* p0);
    /// <summary>
    /// C clock returns elapsed ticks, with CLOCKS_PER_SEC ticks per second.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern static int clock();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void DestroyAdresse(Adresse* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int CountItems(cs* p0);
    /// <summary>
    /// memmove copies like memcpy but gives the correct result when source and destination overlap.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void* memmove(void* p0, void* p1, uint p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void** __current_exception_context();
    /// <summary>
    /// C++ terminate calls the installed terminate handler, which by default aborts the process.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern static void terminate();
    /// <summary>
    /// Together with __current_exception_context above, this returns the address of a slot the
    /// runtime keeps for the current exception. HandleNativeException writes both slots before it
    /// calls terminate.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void** __current_exception();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern unsafe static void* _getFiberPtrId();
    /// <summary>
    /// _cexit runs the C runtime's exit cleanup, such as atexit functions and stream flushing, and
    /// then returns instead of ending the process. ExitCallback calls it only while aji is set.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern static void _cexit();
    /// <summary>
    /// Sleep suspends the thread for p0 milliseconds. A value of 0 gives up the rest of the current
    /// time slice.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern static void Sleep(uint p0);
    /// <summary>
    /// abort ends the process at once with an abnormal exit status and skips atexit handlers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Runtime.InteropServices.DllImport("", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = null), System.Security.SuppressUnmanagedCodeSecurity] internal extern static void abort();
    /// <summary>
    /// __security_init_cookie initializes the global value that native stack buffer checks compare
    /// against.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity] internal extern static void __security_init_cookie();

    /// <summary>
    /// This reads the native GUID layout field by field: 4-byte Data1, two 2-byte fields, then 8
    /// single bytes.
    /// </summary>
    [System.Security.SecuritySafeCritical] internal unsafe static System.Guid ToGuid(_GUID* guid)
    {
        // The 16 bytes are read in native byte order, so the managed Guid matches the native one
        // field for field. The cast of the first int to uint keeps its bits, so a native first
        // field of -1 becomes 0xFFFFFFFF without an error. guid must point at 16 readable bytes.
        System.Guid result = new System.Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
        return result;
    }

    /// <summary>
    /// Cleanup uses this when undoing a failed load throws too. The first failure becomes the inner
    /// exception and the cleanup failure the nested one, so neither is lost. The method always
    /// throws and never returns.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
    {
        throw new c.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// This overload throws a load exception that carries only a message; the overload below also
    /// keeps the cause.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new c.ModuleLoadException(errorMessage);
    }

    /// <summary>
    /// Initialize calls this with the stage message read back from its handle and the exception
    /// that stopped loading, so the thrown error names both the stage and the cause.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
    {
        throw new c.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// InitializeUninitializer passes DomainUnload here after it has set its stage message, so a
    /// failure in AddHandler is reported with that message.
    /// </summary>
    internal static void RegisterModuleUninitializer(System.EventHandler handler)
    {
        c.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// The body is empty, so this placement form releases nothing, whatever is passed.
    /// </summary>
    internal unsafe static void delete(void* A_0, void* A_1, d.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// The length sits as an int at offset 4, after the data pointer in the first word. ClearBuffer
    /// sets it to 0, so a cleared buffer reports 0.
    /// </summary>
    internal unsafe static int GetBufferLength(dg* buffer)
    {
        int result = *(int*)((nint)buffer + 4);
        return result;
    }

    /// <summary>
    /// A nonzero byte at offset 12 means the memory is not owned by this buffer; in that case only
    /// the length is reset and nothing is freed.
    /// </summary>
    internal unsafe static void ClearBuffer(dg* buffer)
    {
        // The first word holds the data pointer, read here as a 32-bit int. When it is 0 there is
        // nothing to clear, and the call returns without any change.
        if (*(int*)buffer != 0)
        {
            if (*(byte*)((nint)buffer + 12) != 0)
            {
                *(int*)((nint)buffer + 4) = 0;
            }
            else 
            {
                // After the free, the pointer, the length and the int at offset 8 are all set to
                // 0. A second ClearBuffer then finds a zero pointer and frees nothing.
                FreeMemory(*(void**)buffer);
                *(int*)buffer = 0;
                *(int*)((nint)buffer + 4) = 0;
                *(int*)((nint)buffer + 8) = 0;
            }
        }
    }

    /// <summary>
    /// This frees the data but leaves the pointer fields in place, so the buffer must not be used
    /// again afterwards.
    /// </summary>
    internal unsafe static void FreeBuffer(dg* buffer)
    {
        if (*(int*)buffer != 0)
        {
            // A zero data pointer skips the FreeMemory call entirely.
            FreeMemory(*(void**)buffer);
        }
    }

    internal unsafe static string StringToManaged(String* s)
    {
        string result = default(string);
        // new string on an sbyte pointer copies bytes up to the first zero byte and decodes them
        // with the system's default ANSI code page. The native String is only read, never changed
        // or destroyed, so the caller still owns it.
        result = new string(unchecked(StringCStr(s)));
        string ex = result;
        return ex;
    }

    /// <summary>
    /// Same steps as StringToManaged: the text is copied through StringCStr into a new managed
    /// string.
    /// </summary>
    internal unsafe static string NativeStringToManaged(String* s)
    {
        string result = default(string);
        result = new string(unchecked(StringCStr(s)));
        string ex = result;
        return ex;
    }

    /// <summary>
    /// Only the part starting at offset 8 is passed to ake. Nothing is done here for the first 8
    /// bytes, and the AdrMakros memory itself stays with the caller.
    /// </summary>
    internal unsafe static void DestroyAdrMakros(AdrMakros* adrMakros)
    {
        ake((cp*)((nint)adrMakros + 8));
    }

    internal unsafe static void DestroyFormatter(Formatter* formatter)
    {
        // The first word is the formatter's data pointer, and a zero pointer skips FreeMemory. The
        // pointer field is not reset afterwards, so the formatter must not be used again after
        // this call.
        if (*(int*)formatter != 0)
        {
            FreeMemory(*(void**)formatter);
        }
    }

    internal unsafe static void DestroyMemoryException(MemoryException* exception)
    {
        // The Exception part starts at offset 0 of a MemoryException, so the same address is
        // passed on and DestroyException does all the work.
        DestroyException(unchecked((Exception*)exception));
    }

    internal unsafe static void DestroyElsterCoala(ElsterCoala* elster)
    {
        // The String at offset 0 of ElsterCoala is the only member destroyed here.
        DestroyString(unchecked((String*)elster));
    }

    /// <summary>
    /// Same empty placement form as the one above, for a different placement type; it releases
    /// nothing.
    /// </summary>
    internal unsafe static void delete(void* A_0, void* A_1, f.__clr_placement_new_t A_2)
    {
    }

    internal unsafe static void ClearArray(cx* array)
    {
        // The rules match ClearBuffer. A zero data pointer means no work. A nonzero byte at offset
        // 12 means the memory is not owned, and only the count at offset 4 is reset.
        if (*(int*)array != 0)
        {
            if (*(byte*)((nint)array + 12) != 0)
            {
                *(int*)((nint)array + 4) = 0;
            }
            else 
            {
                // For owned memory, the block is freed and the pointer, the count and the int at
                // offset 8 go to 0, so a repeated call does nothing.
                FreeMemory(*(void**)array);
                *(int*)array = 0;
                *(int*)((nint)array + 4) = 0;
                *(int*)((nint)array + 8) = 0;
            }
        }
    }

    /// <summary>
    /// The method works only on module fields. It reads xq, xv, xk, xp, xo, xs and xy and writes
    /// vr, wt, wu, wx and xb. It reaches ConvertPeriodAmount through shared fields, so wr must be
    /// set just before each call and wz read just after, because the next call overwrites wz and
    /// xa.
    /// </summary>
    internal static void CalculatePensionAllowance()
    {
        // With a zero basis both allowance outputs are zero, and the conversion below is skipped.
        if (xq == 0)
        {
            wt = 0;
            wu = 0;
        }
        else 
        {
            // xv selects both the multiplier here and the case in ConvertPeriodAmount. For
            // example, with xp 1000, xo 50 and xk 6, this branch gives vr 6050 and wt 450, while
            // any other xv gives vr 12050 and wt 900.
            if (xv == (int)1)
            {
                // When xv is 1 the basis is multiplied by xk; in the other branch it is multiplied
                // by 12. Here the supplement is 75 per unit of xk instead of the flat 900.
                vr = xp * xk + xo;
                wt = xk * 75;
            }
            else 
            {
                vr = xp * 12 + xo;
                wt = 900;
            }
            // This takes 40% of the basis, rounded up to a whole unit, and the next line caps it
            // at 300000 before conversion to the period.
            wu = unchecked((int)(xq * 0.4 + 0.999999));
            // Rounding example: xq 12346 gives 4938.4, plus 0.999999 makes 4939.399999, truncated
            // to 4939. An exact product such as 4938.0 from xq 12345 stays 4938. The cap applies
            // before the amount is converted.
            if (wu > 300000)
            {
                wu = 300000;
            }
            // wr is the input slot of ConvertPeriodAmount, so the capped amount is copied there
            // first.
            wr = wu;
            ConvertPeriodAmount();
            // wz holds the rounded-up period share. For xv 2 and the cap of 300000 that is (300000
            // + 11) / 12 = 25000. For xv 3 it is (2100000 + 359) / 360 = 5834.
            wu = wz;
        }
        // The second allowance uses the part of xs that exceeds xq, at 40% rounded up, capped by
        // the period share of 190000.
        if (xy == (uint)0)
        {
            // A zero xy clears xb and leaves wx, wr and wz from the first part untouched.
            xb = 0;
        }
        else 
        {
            wx = xs - xq;
            // For example, xs 500000 and xq 498999 give wx 1001, and xb becomes 401, which is
            // 400.4 rounded up.
            xb = unchecked((int)(wx * 0.4 + 0.999999));
            wr = 190000;
            // For xv 2 the cap of 190000 converts to (190000 + 11) / 12 = 15834, and for xv 1 it
            // stays 190000. xb is compared with the converted cap but is not converted itself.
            ConvertPeriodAmount();
            if (xb > wz)
            {
                xb = wz;
            }
        }
    }

    /// <summary>
    /// This mirrors the annual conversion above, working on the module's own fields instead of the
    /// structure; xa is truncated and wz is rounded up.
    /// </summary>
    internal static void ConvertPeriodAmount()
    {
        // xv picks the period. 1 keeps the amount, 2 divides by 12, 3 takes 7/360, and any other
        // value, including 0 and negative codes, divides by 360.
        switch (xv)
        {
        case 1:
            xa = wr;
            wz = wr;
            break;
        case 2:
            xa = wr / 12;
            // Adding 11 before dividing rounds up. wr 100 gives xa 8 and wz 9, while wr 120 gives
            // 10 for both.
            wz = (wr + 11) / 12;
            break;
        case 3:
            xa = wr * 7 / 360;
            // Both results stay inside int range while wr is at most 306783326. Adding 359 rounds
            // up, so wr 1000 gives xa 19 and wz 20.
            wz = (wr * 7 + 359) / 360;
            break;
        default:
            xa = wr / 360;
            // Day periods: wr 1000 gives xa 2 and wz 3. Division truncates toward zero, so wr
            // -1000 gives xa -2 and wz -1.
            wz = (wr + 359) / 360;
            break;
        }
    }

    /// <summary>
    /// The body is empty, so the structure stays exactly as it was passed. CalculateWageTax does
    /// its own setup through ResetResults and the inputs it stores.
    /// </summary>
    internal unsafe static void InitializePap(RenverioPap.Pap08* pap, int xyz)
    {
    }

    /// <summary>
    /// The steps run in a fixed order. The method stores the inputs, clears the results, computes
    /// the age allowances and the sums at offsets 200 and 204, runs aoi, aoj and aof, and converts
    /// the annual result. It may then run a second aof pass, runs aon, aos and aou, copies the
    /// results out and clears part of the inputs. Input offsets: 0 _alter_1, 4 _vjahr, 8 _ajahr, 12
    /// _hinzur, 16 _krv, 20 _lzz, 24 _m_tab_z, 28 _r, 32 _re4, 40 _stkl, 44 _vbez, 56 _wfundf, 64
    /// _zkf, 84 _kf.
    /// </summary>
    internal unsafe static void CalculateWageTax(RenverioPap.Pap08* pap, uint _alter_1, uint _vjahr, uint _ajahr, int _hinzur, uint _krv, int _lzz, uint _m_tab_z, int _r, int _re4, int _stkl, int _vbez, int _vbezm, int _vbezs, int _wfundf, double _zkf, int _zmvb, int _kf, int _soza_lst, int* _bk, int* _lstlzz, int* _lzalog, int* _lzalug, int* _solzlzz, int _jre4, int _sonstb_2, int* _bksons, int* _sts_2, int* _solzs_2, int* alte, int* fvb, int* fvbz, int jahr_nr)
    {
        // Inputs above 300000000 skip the whole calculation, so none of the output pointers are
        // written and the caller keeps whatever values it passed in.
        if (_re4 <= 300000000)
        {
            *(int*)pap = unchecked((int)_alter_1);
            *(int*)((nint)pap + 4) = unchecked((int)_vjahr);
            *(int*)((nint)pap + 8) = unchecked((int)_ajahr);
            *(int*)((nint)pap + 16) = unchecked((int)_krv);
            *(int*)((nint)pap + 20) = _lzz;
            *(int*)((nint)pap + 24) = unchecked((int)_m_tab_z);
            *(int*)((nint)pap + 28) = _r;
            *(int*)((nint)pap + 32) = _re4;
            *(int*)((nint)pap + 648) = _jre4;
            *(int*)((nint)pap + 40) = _stkl;
            *(int*)((nint)pap + 44) = _vbez;
            *(int*)((nint)pap + 48) = _vbezm;
            *(int*)((nint)pap + 52) = _vbezs;
            *(int*)((nint)pap + 56) = _wfundf;
            *(int*)((nint)pap + 12) = _hinzur;
            *(int*)((nint)pap + 544) = _sonstb_2;
            // The factor is kept as a fixed-point value scaled by ten, so 1.5 is stored as 15 and
            // any fraction below a tenth is dropped.
            FixedAssign((Fixed*)((nint)pap + 64), unchecked((int)(_zkf * 10.0)));
            *(int*)((nint)pap + 84) = _kf;
            *(int*)((nint)pap + 80) = _zmvb;
            // Results are cleared before the age allowances run, because those steps read and
            // write the shared working fields.
            ResetResults(pap);
            // This call must come after ResetResults and after the inputs are stored. It reads
            // offsets 0, 4, 8, 20, 32 and 44, and its results at 144 and 116 feed the two sums
            // computed next. Example: _re4 300000, allowances of 20000 and 0, _wfundf 5000 and
            // _hinzur 1000 give 276000 at offset 200 and 280000 at offset 204.
            CalculateAgeAllowances(pap);
            *(int*)((nint)pap + 200) = *(int*)((nint)pap + 32) - *(int*)((nint)pap + 144) - *(int*)((nint)pap + 116) - *(int*)((nint)pap + 56) + *(int*)((nint)pap + 12);
            *(int*)((nint)pap + 204) = *(int*)((nint)pap + 32) - *(int*)((nint)pap + 144) - *(int*)((nint)pap + 116);
            // aoi, aoj and aof run in this order after both sums are stored. Afterwards the int at
            // offset 272 is copied to 176, and that value times 100 goes into 156, the field
            // ConvertAnnualAmount reads. The truncated period value at 120 then becomes the result
            // at 92, which is later handed out as _lstlzz.
            aoi(pap);
            aoj(pap);
            aof(pap);
            *(int*)((nint)pap + 176) = *(int*)((nint)pap + 272);
            *(int*)((nint)pap + 156) = *(int*)((nint)pap + 176) * 100;
            // The annual tax amount just stored is converted into the period value that is read
            // out on the next line.
            ConvertAnnualAmount(pap);
            *(int*)((nint)pap + 92) = *(int*)((nint)pap + 120);
            // A second tax pass runs only when the factor is positive; otherwise the first result
            // is reused unchanged.
            if (FixedGreaterThan((Fixed*)((nint)pap + 64), 0))
            {
                *(int*)((nint)pap + 520) += *(int*)((nint)pap + 164);
                // The second pass first adds offset 164 to offset 520 and then runs aof again, and
                // its value at 272 goes to offset 112. The first-pass results at 176 and 92 stay
                // as they were.
                aof(pap);
                *(int*)((nint)pap + 112) = *(int*)((nint)pap + 272);
            }
            else 
            {
                *(int*)((nint)pap + 112) = *(int*)((nint)pap + 176);
            }
            // The output pointers are written only after aon, aos and aou have all run, so each
            // output reflects the state left by aou.
            aon(pap);
            aos(pap);
            aou(pap);
            *_bk = *(int*)((nint)pap + 88);
            *_lstlzz = *(int*)((nint)pap + 92);
            *_lzalog = *(int*)((nint)pap + 96);
            *_lzalug = *(int*)((nint)pap + 100);
            *_solzlzz = *(int*)((nint)pap + 104);
            *alte = *(int*)((nint)pap + 116);
            *fvb = *(int*)((nint)pap + 144);
            *fvbz = *(int*)((nint)pap + 148);
            // The supplement is divided by 12 again for monthly periods, on top of the converted
            // value stored in the structure.
            if (_lzz == (int)2)
            {
                *fvbz = *fvbz / 12;
            }
            // FixedGetValue writes into the caller's ints. The values at 552, 568 and 584 go to
            // _sts_2, _solzs_2 and _bksons. _bksons comes before _sts_2 in the parameter list, so
            // the order here differs from the signature.
            FixedGetValue((Fixed*)((nint)pap + 552), _sts_2);
            FixedGetValue((Fixed*)((nint)pap + 568), _solzs_2);
            FixedGetValue((Fixed*)((nint)pap + 584), _bksons);
            // Inputs are cleared after the results are read, so a later call cannot pick up stale
            // inputs. The outputs and the other fields stay in place until the next ResetResults.
            ClearInputs(pap);
        }
    }

    /// <summary>
    /// This clears only part of the input fields; several others, such as the start years, keep
    /// their values between calls.
    /// </summary>
    internal unsafe static void ClearInputs(RenverioPap.Pap08* pap)
    {
        *(int*)pap = 0;
        *(int*)((nint)pap + 16) = 0;
        *(int*)((nint)pap + 20) = 0;
        *(int*)((nint)pap + 24) = 0;
        *(int*)((nint)pap + 28) = 0;
        *(int*)((nint)pap + 32) = 0;
        *(int*)((nint)pap + 40) = 0;
        *(int*)((nint)pap + 44) = 0;
        *(int*)((nint)pap + 56) = 0;
        // The factor at offset 64 is a Fixed, so it is cleared through FixedAssign rather than a
        // plain int write. Offsets 48, 52, 80, 544 and 648 are not cleared either, but
        // CalculateWageTax writes all of them again on every call that passes its range check.
        FixedAssign((Fixed*)((nint)pap + 64), 0);
        *(int*)((nint)pap + 84) = 0;
        *(int*)((nint)pap + 12) = 0;
    }

    /// <summary>
    /// The method has two independent parts that share the period code at offset 20 and the
    /// conversion fields 120, 124 and 156. The first turns the value at 44 and the year at 4 into
    /// results at 144 and 148. The second uses the value at 32 minus the value at 44, with the year
    /// at 8, and writes 116. Both overwrite 156, so after a full run it holds the second part's
    /// cap.
    /// </summary>
    internal unsafe static void CalculateAgeAllowances(RenverioPap.Pap08* pap)
    {
        double rate;
        int yearIndex;
        int percent;
        int maximum;
        int pension;
        int factor;
        // The start year is compared as unsigned, so a negative year counts as very large and
        // fails the upper bound. Years 2006 to 2040 with a positive value at 44 pass. For example,
        // 2010 gives index 5, percent 320 and cap 240000, and the percent reaches 0 for a start
        // year of 2030.
        if ((uint)(*(int*)((nint)pap + 4)) < 2006u || (uint)(*(int*)((nint)pap + 4)) > 2040u || *(int*)((nint)pap + 44) <= 0)
        {
            *(int*)((nint)pap + 144) = 0;
            *(int*)((nint)pap + 148) = 0;
        }
        else
        {
            // The year index counts from 2005, so a pension start in 2006 gives index 0 and the
            // maximum rate; each later year lowers both the rate and the cap.
            yearIndex = *(int*)((nint)pap + 4) - 1 - 2004;
            // The percentage is in tenths of a percent: index 0 gives 400 (40.0%), index 10 gives
            // 240 (24.0%).
            percent = 400 - yearIndex * 16;
            // For monthly periods the pension is scaled up to a yearly figure before the rate and
            // cap are applied; the result is converted back to the period afterwards.
            if (*(int*)((nint)pap + 20) == 2)
            {
                // Example for a monthly period: a value of 100000 becomes 1200000, and the rate
                // 0.32 gives 384000. The 2010 cap cuts that to 240000, and ConvertAnnualAmount
                // turns it into 20000 at offset 124, which replaces 144. The value at 148 is 72000
                // and is not converted here.
                pension = *(int*)((nint)pap + 44) * 12;
            }
            else
            {
                // Every period code other than 2, including week and day codes, uses the value at
                // 44 unscaled before the rate and the cap are applied.
                pension = *(int*)((nint)pap + 44);
            }
            // percent is in tenths of a percent, so dividing by 1000.0 gives the fraction. For a
            // 2006 start, 384 becomes 0.384.
            rate = percent / 1000.0;
            *(int*)((nint)pap + 144) = unchecked((int)(pension * rate + 0.999999));
            // The cap is in cents: 300000 at index 0, dropping by 12000 per year, so index 10
            // gives 180000.
            maximum = 300000 - yearIndex * 12000;
            // The cap is compared with the amount before conversion. For a 2006 start the cap is
            // 288000 and the value at 148 is 86400.
            if (*(int*)((nint)pap + 144) > maximum)
            {
                *(int*)((nint)pap + 144) = maximum;
            }
            *(int*)((nint)pap + 148) = 90000 - yearIndex * 3600;
            *(int*)((nint)pap + 156) = *(int*)((nint)pap + 144);
            // The annual allowance is placed in the shared annual field before conversion; the
            // rounded-up period value then replaces the annual one.
            ConvertAnnualAmount(pap);
            *(int*)((nint)pap + 144) = *(int*)((nint)pap + 124);
        }
        // A zero first field means no age allowance applies; any other value computes it from the
        // year in the third field.
        if (*(int*)pap == 0)
        {
            *(int*)((nint)pap + 116) = 0;
        }
        else 
        {
            // Period code 1 keeps the difference as it is. Every other code, including 3 and
            // unknown values, multiplies both terms by 12.
            if (*(int*)((nint)pap + 20) == 1)
            {
                factor = 1;
            }
            else
            {
                factor = 12;
            }
            *(int*)((nint)pap + 132) = *(int*)((nint)pap + 32) * factor - *(int*)((nint)pap + 44) * factor;
            // The rate is in hundredths of a percent and starts at 4000 (40.00%) for 2005, falling
            // 160 per year; 2015 gives 2400, i.e. 24%.
            percent = 4000 - (*(int*)((nint)pap + 8) - 2005) * 160;
            // For a year of 2010 at offset 8, the percent is 3200, which gives a rate of 0.32 and
            // a cap at 156 of 152000.
            rate = percent / 10000.0;
            *(int*)((nint)pap + 156) = 190000 - (*(int*)((nint)pap + 8) - 2005) * 7600;
            *(int*)((nint)pap + 116) = unchecked((int)(*(int*)((nint)pap + 132) * rate + 0.999999));
            // Worked monthly case for 2010: with 300000 at 32 and 0 at 44, offset 132 is 3600000
            // and the allowance is 1152000. The cap of 152000 converts to (152000 + 11) / 12 =
            // 12667 at offset 124, and the check below then applies it.
            ConvertAnnualAmount(pap);
            // The computed allowance is held to the period maximum, which is rounded up, so the
            // cap is never reduced by truncation.
            if (*(int*)((nint)pap + 116) > *(int*)((nint)pap + 124))
            {
                *(int*)((nint)pap + 116) = *(int*)((nint)pap + 124);
            }
        }
    }

    /// <summary>
    /// This converts the annual amount into the pay period. The first field gets the truncated
    /// value and the second gets the rounded-up value: 1 = year, 2 = month (/12), 3 = week
    /// (×7/360), and any other value = day (/360).
    /// </summary>
    internal unsafe static void ConvertAnnualAmount(RenverioPap.Pap08* pap)
    {
        // Callers put the yearly amount at 156 first and read 120 or 124 right after, because the
        // next call overwrites both. The period code comes from offset 20.
        int num = *(int*)((nint)pap + 20);
        // In the week case the amount times 7, plus 359, stays inside int range while the amount
        // is at most 306783326.
        switch (num)
        {
        // Yearly periods copy the amount unchanged into both fields.
        case 1:
            *(int*)((nint)pap + 120) = *(int*)((nint)pap + 156);
            *(int*)((nint)pap + 124) = *(int*)((nint)pap + 156);
            break;
        // For example, a yearly amount of 100000 gives 8333 truncated and 8334 rounded up for a
        // month.
        case 2:
            *(int*)((nint)pap + 120) = *(int*)((nint)pap + 156) / 12;
            *(int*)((nint)pap + 124) = (*(int*)((nint)pap + 156) + 11) / 12;
            break;
        // A week is counted as 7/360 of a year, not 7/365. For example, 36000 gives 700.
        case 3:
            *(int*)((nint)pap + 120) = *(int*)((nint)pap + 156) * 7 / 360;
            *(int*)((nint)pap + 124) = (*(int*)((nint)pap + 156) * 7 + 359) / 360;
            break;
        // Any code other than 1, 2 or 3, including 0, is treated as a day. An amount of 1000 gives
        // 2 truncated and 3 rounded up.
        default:
            *(int*)((nint)pap + 120) = *(int*)((nint)pap + 156) / 360;
            *(int*)((nint)pap + 124) = (*(int*)((nint)pap + 156) + 359) / 360;
            break;
        }
    }

    /// <summary>
    /// The method clears result and working fields from offset 88 upward and leaves the inputs at 0
    /// through 84 alone, so it can run after CalculateWageTax has stored them. Offset 204 is not
    /// cleared here; CalculateWageTax writes it right after the age allowances. The double at 208
    /// covers bytes 208 to 215.
    /// </summary>
    internal unsafe static void ResetResults(RenverioPap.Pap08* pap)
    {
        *(int*)((nint)pap + 88) = 0;
        *(int*)((nint)pap + 92) = 0;
        *(int*)((nint)pap + 96) = 0;
        *(int*)((nint)pap + 100) = 0;
        *(int*)((nint)pap + 104) = 0;
        *(int*)((nint)pap + 108) = 0;
        *(int*)((nint)pap + 116) = 0;
        *(int*)((nint)pap + 120) = 0;
        *(int*)((nint)pap + 124) = 0;
        *(int*)((nint)pap + 128) = 0;
        *(int*)((nint)pap + 132) = 0;
        *(int*)((nint)pap + 136) = 0;
        *(int*)((nint)pap + 140) = 0;
        *(int*)((nint)pap + 144) = 0;
        *(int*)((nint)pap + 148) = 0;
        *(int*)((nint)pap + 152) = 0;
        *(int*)((nint)pap + 156) = 0;
        *(int*)((nint)pap + 160) = 0;
        *(int*)((nint)pap + 164) = 0;
        *(int*)((nint)pap + 168) = 0;
        *(int*)((nint)pap + 172) = 0;
        *(int*)((nint)pap + 176) = 0;
        *(int*)((nint)pap + 180) = 0;
        *(int*)((nint)pap + 184) = 0;
        *(int*)((nint)pap + 188) = 0;
        *(int*)((nint)pap + 192) = 0;
        *(int*)((nint)pap + 196) = 0;
        *(int*)((nint)pap + 200) = 0;
        *(int*)((nint)pap + 216) = 0;
        *(int*)((nint)pap + 220) = 0;
        *(int*)((nint)pap + 224) = 0;
        *(double*)((nint)pap + 208) = 0.0;
        *(int*)((nint)pap + 228) = 0;
        *(int*)((nint)pap + 232) = 0;
        // The Fixed fields sit 16 bytes apart. They are zeroed through FixedAssign rather than int
        // writes, which leaves their internal layout to the Fixed code.
        FixedAssign((Fixed*)((nint)pap + 240), 0);
        FixedAssign((Fixed*)((nint)pap + 256), 0);
        *(int*)((nint)pap + 272) = 0;
        *(int*)((nint)pap + 276) = 0;
        *(int*)((nint)pap + 280) = 0;
        *(int*)((nint)pap + 284) = 0;
        FixedAssign((Fixed*)((nint)pap + 288), 0);
        FixedAssign((Fixed*)((nint)pap + 304), 0);
        FixedAssign((Fixed*)((nint)pap + 320), 0);
        FixedAssign((Fixed*)((nint)pap + 336), 0);
        FixedAssign((Fixed*)((nint)pap + 352), 0);
        *(int*)((nint)pap + 368) = 0;
        *(int*)((nint)pap + 372) = 0;
        FixedAssign((Fixed*)((nint)pap + 376), 0);
        FixedAssign((Fixed*)((nint)pap + 392), 0);
        FixedAssign((Fixed*)((nint)pap + 408), 0);
        FixedAssign((Fixed*)((nint)pap + 424), 0);
        FixedAssign((Fixed*)((nint)pap + 440), 0);
        FixedAssign((Fixed*)((nint)pap + 456), 0);
        FixedAssign((Fixed*)((nint)pap + 472), 0);
        *(int*)((nint)pap + 520) = 0;
        *(int*)((nint)pap + 524) = 0;
        *(int*)((nint)pap + 528) = 0;
        *(int*)((nint)pap + 532) = 0;
        // These three are the values that CalculateWageTax hands out through _sts_2, _solzs_2 and
        // _bksons, so a run in which nothing sets them returns 0 for each.
        FixedAssign((Fixed*)((nint)pap + 552), 0);
        FixedAssign((Fixed*)((nint)pap + 568), 0);
        FixedAssign((Fixed*)((nint)pap + 584), 0);
        FixedAssign((Fixed*)((nint)pap + 488), 0);
        FixedAssign((Fixed*)((nint)pap + 504), 0);
    }

    /// <summary>
    /// The method computes the same two fields as the inline code in CalculateWageTax. Here the
    /// terms from the Fixed fields at 616 and 632 enter as 1 or 0 according to FixedIsNonZero, in
    /// place of the values at 56 and 12.
    /// </summary>
    internal unsafe static void CalculateTaxableWage(RenverioPap.Pap08* pap)
    {
        *(int*)((nint)pap + 200) = *(int*)((nint)pap + 32) - *(int*)((nint)pap + 144) - *(int*)((nint)pap + 116) - (FixedIsNonZero((Fixed*)((nint)pap + 616)) ? 1 : 0) + (FixedIsNonZero((Fixed*)((nint)pap + 632)) ? 1 : 0);
        *(int*)((nint)pap + 204) = *(int*)((nint)pap + 32) - *(int*)((nint)pap + 144) - *(int*)((nint)pap + 116);
    }

    /// <summary>
    /// Same steps as StringToManaged, including the same ANSI code page decoding.
    /// </summary>
    internal unsafe static string ConvertToManagedString(String* s)
    {
        string result = default(string);
        result = new string(unchecked(StringCStr(s)));
        string ex = result;
        return ex;
    }

    /// <summary>
    /// The method acts as an exception filter, and its return value tells the runtime how to
    /// proceed. The first int of the exception record is the exception code, which is compared with
    /// one fixed value.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success), System.Security.SecurityCritical, System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Assert, UnmanagedCode = true)] internal unsafe static int HandleNativeException(_EXCEPTION_POINTERS* pExPtrs)
    {
        // _EXCEPTION_POINTERS holds the record pointer in its first word and the context pointer
        // in the word at offset 4, which matches a 32-bit layout.
        EHExceptionRecord* record = *(EHExceptionRecord**)pExPtrs;
        // Only exceptions with this record code are handled; any other code returns 0 and lets the
        // search continue.
        if (*(int*)record != -529697949)
        {
            return 0;
        }
        *__current_exception() = record;
        *__current_exception_context() = *(void**)((nint)pExPtrs + 4);
        // A matching exception is recorded as the current exception and then ends the process
        // through terminate; the return after it is never reached.
        terminate();
        // terminate does not return, so this line is never reached. C# still requires an int
        // return at the end of the method.
        return 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static bool __scrt_is_safe_for_managed_code()
    {
        // The reasons 0 and 1 mean the native DLL entry point is still running, and managed code
        // must not run during that time.
        uint reason = __scrt_native_dllmain_reason;
        switch (reason)
        {
        case 0:
        case 1:
            return false;
        }
        // Reason values other than 0 and 1, such as 2 or 3, return true.
        return true;
    }

    [System.Security.SecuritySafeCritical] internal unsafe static int DefaultDomainCallback(void* cookie)
    {
        // The KeepAlive call keeps a boxed int reachable and changes no shared state. The method
        // returns 0 for every cookie.
        System.GC.KeepAlive((object)int.MaxValue);
        return 0;
    }

    [System.Security.SecuritySafeCritical] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static bool NeedsInitialization()
    {
        // The byte conversion only turns the bool into 0 or 1 and back. Initialization is needed
        // when apq() holds and aje is false, or when apr() holds, ajl is false and the native
        // startup state is 0. ExitCallback clears aje and ajl and, when aji was set, resets that
        // state, so afterwards this can report true again.
        return (byte)((apq() && !aje || apr() && !ajl && (int)__scrt_current_native_startup_state == 0) ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static bool IsInitialized()
    {
        return ajc;
    }

    internal static void ResetInitializedFlag()
    {
        // A zero here makes DomainUnload skip all of its work, including the decrement of ajf.
        InitializedFlag = 0;
    }

    internal static void ResetUninitializedFlag()
    {
        // Clearing this lets the exchange in DomainUnload see 0 again, so the exit callbacks can
        // run once more.
        UninitializedFlag = 0;
    }

    internal static void ResetModuleFlag()
    {
        ModuleFlag = false;
    }

    /// <summary>
    /// Each of the four Progress reset methods stores 0 in its field and does nothing else.
    /// </summary>
    internal static void ResetPerAppDomainProgress()
    {
        PerAppDomainProgress = 0;
    }

    internal static void ResetPerProcessProgress()
    {
        PerProcessProgress = 0;
    }

    internal static void ResetVtablesProgress()
    {
        VtablesProgress = 0;
    }

    internal static void ResetNativeProgress()
    {
        NativeProgress = 0;
    }

    [System.Security.SecuritySafeCritical] internal unsafe static void InitializeDefaultAppDomain(c.LanguageSupport* languageSupport)
    {
        // The stage text goes into the handle before apu runs. If apu throws, GetHandleString on
        // this handle returns this text, which is what Initialize's catch reads.
        SetHandleString(unchecked((eo*)languageSupport), "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        apu();
    }

    [System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical] internal unsafe static void InitializeUninitializer(c.LanguageSupport* languageSupport)
    {
        // The message is set before registration, so a failure during registration is reported
        // with it.
        SetHandleString(unchecked((eo*)languageSupport), "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new System.EventHandler(DomainUnload));
    }

    [System.Security.SecurityCritical] internal static void RunAppExitCallbacks()
    {
        // DomainUnload and Cleanup both call this before the optional aql, so the app-exit
        // callbacks run whether or not the count reached zero.
        _app_exit_callback();
    }

    [System.Security.SecurityCritical] internal unsafe static int ExitCallback(void* cookie)
    {
        // The order matters. _exit_callback runs first, then aje is cleared. _cexit runs only
        // while aji is set, and clearing aji afterwards makes a second call skip it. ajl is
        // cleared last, and the method returns 0 in every case.
        _exit_callback();
        aje = false;
        if (aji)
        {
            _cexit();
            __scrt_current_native_startup_state = 0;
            aji = false;
        }
        ajl = false;
        return 0;
    }

    /// <summary>
    /// InitializeUninitializer registers this method through RegisterModuleUninitializer.
    /// </summary>
    [System.Runtime.ConstrainedExecution.PrePrepareMethod, System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success), System.Security.SecurityCritical] internal static void DomainUnload(object A_0, System.EventArgs A_1)
    {
        // The exchange lets only the first unload run the exit callbacks, even if the event fires
        // more than once.
        if (InitializedFlag != 0 && System.Threading.Interlocked.Exchange(ref UninitializedFlag, 1) == 0)
        {
            // The native part is shut down only when the last domain reference is released.
            bool flag = System.Threading.Interlocked.Decrement(ref ajf) == 0;
            // The decrement happens before the callbacks, but aql waits until they are done. The
            // callbacks run on every first unload, even when the count stays above zero.
            RunAppExitCallbacks();
            if ((byte)(flag ? 1 : 0) != 0)
            {
                aql();
            }
        }
    }

    [System.Security.SecurityCritical, System.Diagnostics.DebuggerStepThrough, System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)] internal unsafe static void Cleanup(c.LanguageSupport* languageSupport, System.Exception innerException)
    {
        try
        {
            // This undoes the increment made in Initialize so the reference count stays balanced
            // when loading fails.
            bool flag = (byte)(System.Threading.Interlocked.Decrement(ref ajf) == 0 ? 1 : 0) != 0;
            // App-exit callbacks run before aql, in the same order DomainUnload uses.
            RunAppExitCallbacks();
            if (flag)
            {
                aql();
            }
            return;
        }
        catch (System.Exception ex)
        {
            // An exception thrown during cleanup is wrapped together with the original load
            // failure. ThrowNestedModuleLoadException always throws, so the return after it is
            // never reached.
            ThrowNestedModuleLoadException(innerException, ex);
            return;
        }
    }

    [System.Security.SecurityCritical] internal unsafe static c.LanguageSupport* ConstructLanguageSupport(c.LanguageSupport* languageSupport)
    {
        // A GCHandle with no target is allocated and its value stored in the first word.
        // SetHandleString and GetHandleString work on that handle, so this must run before them,
        // and DestroyLanguageSupport frees it.
        AllocateHandle((eo*)languageSupport);
        return languageSupport;
    }

    [System.Security.SecurityCritical] internal unsafe static void DestroyLanguageSupport(c.LanguageSupport* languageSupport)
    {
        // After this the first word is 0, and a later SetHandleString or GetHandleString throws
        // when it converts the zero value to a GCHandle.
        FreeHandle((eo*)languageSupport);
    }

    [System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical, System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)] internal unsafe static void Initialize(c.LanguageSupport* languageSupport)
    {
        bool flag = false;
        // PrepareConstrainedRegions marks the try that follows as a constrained execution region.
        // Its catch and finally code is prepared ahead of time, so it can run even under memory
        // pressure.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // This default message is the one reported if a failure happens before a later step
            // sets a more specific message.
            SetHandleString(unchecked((eo*)languageSupport), "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment is inside a finally block so it cannot be interrupted before the
                // flag is set. That way Cleanup runs only when the count was actually raised.
                System.Threading.Interlocked.Increment(ref ajf);
                flag = true;
            }
            // aqi does the remaining work. If it throws, the catch below reports whatever message
            // the handle holds at that moment.
            aqi(languageSupport);
            return;
        }
        catch (System.Exception ex)
        {
            // flag is false only when the failure happened before the increment. In that case
            // Cleanup is skipped, so ajf is never decremented without a matching increment.
            if (flag)
            {
                Cleanup(languageSupport, ex);
            }
            // The message reported is the last stage text set through SetHandleString, which shows
            // how far loading got before it failed.
            ThrowModuleLoadException(GetHandleString(unchecked((eo*)languageSupport)), ex);
            // ThrowModuleLoadException always throws, so this return is never reached.
            return;
        }
    }

    [System.Security.SecuritySafeCritical] internal unsafe static string GetHandleString(eo* clr)
    {
        // The handle is stored as a 32-bit value in the first word, so this layout assumes a
        // 32-bit process.
        System.IntPtr intPtr = new System.IntPtr(*(int*)clr);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        // Right after AllocateHandle the target is null, because the handle is made with a null
        // object, so this returns null in that case. A target that is not a string would make the
        // cast throw.
        return (string)gCHandle.Target;
    }

    [System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical] internal unsafe static eo* SetHandleString(eo* clr, string t)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)clr);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        // Replacing Target keeps the same handle value in the first word, so any holder of the
        // pointer sees the new message. The pointer is returned for chaining.
        gCHandle.Target = t;
        return clr;
    }

    [System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical] internal unsafe static void FreeHandle(eo* clr)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)clr);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        // Free releases the handle. Zeroing the word afterwards means a later conversion fails on
        // the zero value instead of reaching a released handle.
        gCHandle.Free();
        *(int*)clr = 0;
    }

    [System.Diagnostics.DebuggerStepThrough, System.Security.SecuritySafeCritical] internal unsafe static eo* AllocateHandle(eo* clr)
    {
        // Alloc with null creates a normal handle with no target, and its value goes into the
        // first word.
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(void**)clr = intPtr.ToPointer();
        return clr;
    }

    [System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical] internal unsafe static System.ValueType GetLock()
    {
        // A null LockHandle means no lock object has been stored. Otherwise the handle value is
        // rebuilt and returned boxed as a ValueType.
        if (LockHandle == null)
        {
            return null;
        }
        System.IntPtr intPtr = new System.IntPtr(LockHandle);
        return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
    }

    [System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical] internal unsafe static void SetLock(object value)
    {
        // The handle field is cleared before aqx stores the new object.
        LockHandle = null;
        aqx(value);
    }

    [System.Security.SecurityCritical, System.Diagnostics.DebuggerStepThrough] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static bool IsLockInitialized()
    {
        uint result = 0;
        // The only test is whether aqy() returns non-null; the uint is just an intermediate for
        // the bool result.
        if (aqy() != null)
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// The lock object is created on first use, and each call adds a reference that must be matched
    /// by ReleaseLockReference.
    /// </summary>
    [System.Security.SecurityCritical, System.Diagnostics.DebuggerStepThrough] internal static void AddLockReference()
    {
        if (!IsLockInitialized())
        {
            SetLock(new object());
            // The count restarts at 0 with each new lock object, so the increment below makes it 1
            // for the first reference.
            LockRefCount = 0;
        }
        LockRefCount++;
    }

    [System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical] internal static void ReleaseLockReference()
    {
        // When the count reaches zero, the lock is released through aqz, and the next
        // AddLockReference creates a new one.
        LockRefCount--;
        if (LockRefCount == 0)
        {
            aqz();
        }
    }

    [System.Security.SecurityCritical, System.Diagnostics.DebuggerStepThrough] internal static void EnterLock()
    {
        // Monitor.Enter blocks until the lock object is free and throws ArgumentNullException if
        // aqy() returns null. TryEnterLock checks for the lock object first.
        System.Threading.Monitor.Enter(aqy());
    }

    [System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical] internal static void ExitLock()
    {
        // Monitor.Exit throws SynchronizationLockException when the calling thread does not hold
        // the lock, so each ExitLock must follow an EnterLock on the same thread.
        System.Threading.Monitor.Exit(aqy());
    }

    [System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static bool TryEnterLock()
    {
        bool result = false;
        // Without a lock object this returns false and enters nothing, so callers must test the
        // result before they assume they hold the lock.
        if (IsLockInitialized())
        {
            EnterLock();
            result = true;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static bool TryExitLock()
    {
        bool result = false;
        // The lock is exited only when a lock object exists. _atexit_helper calls this in its
        // finally, so the lock is released on both the success and the failure paths.
        if (IsLockInitialized())
        {
            ExitLock();
            result = true;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static bool InitializeLock()
    {
        AddLockReference();
        // The result reports whether a lock object exists once the reference is added. Each
        // successful call needs one matching ReleaseLock later.
        return IsLockInitialized();
    }

    [System.Security.SecurityCritical, System.Diagnostics.DebuggerStepThrough] internal static void ReleaseLock()
    {
        // This drops one reference, and the lock object is released through aqz when the count
        // reaches zero.
        ReleaseLockReference();
    }

    /// <summary>
    /// This appends func to an encoded exit list and grows the list if needed. It returns 0 on
    /// success and -1 if func is null, the lock is missing, or memory runs out.
    /// </summary>
    [System.Security.SecurityCritical] internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
    {
        // flag is simply true, so comparing TryEnterLock with it is a plain boolean test.
        bool flag = true;
        delegate*<void> result = null;
        delegate*<void>* begin;
        delegate*<void>* end;
        int result4;
        // A null function is refused before the lock is touched, so the list and its size stay
        // unchanged.
        if (func == null)
        {
            return -1;
        }
        // If no lock object exists, nothing in the block runs, result stays null and the method
        // returns -1.
        if (TryEnterLock() == flag)
        {
            try
            {
                begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
                end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
                // used is the occupied size in bytes, and shifting it right by 2 gives the entry
                // count, since each entry is a 4-byte function pointer. A full 32-entry list has
                // used 128, so 31 < 32 and the list grows.
                int used = (int)((nint)end - (nint)begin);
                // If the size is zero, the unsigned subtraction wraps around, so the list never
                // counts as full. Otherwise it grows when every slot is used.
                if (*__pexit_list_size - 1u < (uint)used >> 2)
                {
                    try
                    {
                        // Growth is capped at 2048 bytes (512 entries), so a 32-entry list (128
                        // bytes) doubles to 256 bytes.
                        uint bytes = *__pexit_list_size * 4;
                        uint increase;
                        // A 600-entry list of 2400 bytes gets the capped 2048 bytes added, for
                        // 4448 bytes. The entry count below rises by 512 to 1112, which is 4448 /
                        // 4.
                        if (bytes < 2048u)
                        {
                            increase = bytes;
                        }
                        else
                        {
                            increase = 2048u;
                        }
                        // ReAllocHGlobal may move the block, so both pointers are rebuilt from the
                        // new base, and end keeps the same byte offset, used.
                        System.IntPtr block = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(new System.IntPtr(begin), new System.IntPtr((int)(bytes + increase)));
                        end = (delegate*<void>*)((nint)block.ToPointer() + used);
                        begin = (delegate*<void>*)block.ToPointer();
                        uint count = *__pexit_list_size;
                        uint grow;
                        // The entry increase is capped at 512, which matches the 2048-byte cap
                        // above, so the size and the block stay in step.
                        if (512u < count)
                        {
                            grow = 512u;
                        }
                        else
                        {
                            grow = count;
                        }
                        *__pexit_list_size = count + grow;
                    }
                    catch (System.OutOfMemoryException)
                    {
                        // If the large reallocation fails, a fallback adds room for just a few
                        // entries; if that also fails, the outer catch returns -1.
                        System.IntPtr block = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(new System.IntPtr(begin), new System.IntPtr((int)(*__pexit_list_size * 4 + 16)));
                        // The end pointer is moved by the same offset as the block, so entries
                        // already added stay in place.
                        end = (delegate*<void>*)((nint)block.ToPointer() - (nint)begin + (nint)end);
                        begin = (delegate*<void>*)block.ToPointer();
                        *__pexit_list_size = *__pexit_list_size + 4;
                    }
                }
                *end = func;
                // The pointers are re-encoded only after the new entry is written, so a failed
                // growth leaves the old list as it was.
                end = (delegate*<void>*)((nint)end + 4);
                // Setting result to func marks success. Any path that leaves it null ends with -1.
                result = func;
                *__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
                *__ponexitend_e = (delegate*<void>*)EncodePointer(end);
            }
            catch (System.OutOfMemoryException)
            {
            }
            finally
            {
                // The lock is released in finally, so even an OutOfMemoryException swallowed by
                // the catch leaves the lock free.
                TryExitLock();
            }
        }
        if (result != null)
        {
            result4 = 0;
        }
        else
        {
            result4 = -1;
        }
        return result4;
    }

    [System.Security.SecurityCritical, System.Diagnostics.DebuggerStepThrough] internal unsafe static int _initatexit_m()
    {
        bool flag = true;
        if (InitializeLock() == flag)
        {
            // Both lists start at 128 bytes, which holds 32 entries of 4 bytes each; begin equals
            // end, meaning the list is empty.
            System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            // The encoded start goes into ajv, and ajz gets the identical encoded value, which
            // marks the list as empty.
            ajv = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            ajz = ajv;
            // ajw counts entries, not bytes: 32 entries of 4 bytes fill the 128-byte block.
            ajw = 32u;
            return 1;
        }
        // The method returns 0 only when the lock could not be set up, and then no list is
        // allocated.
        return 0;
    }

    [System.Security.SecurityCritical, System.Diagnostics.DebuggerStepThrough] internal unsafe static int _initatexit_app_domain()
    {
        bool flag = true;
        if (InitializeLock() == flag)
        {
            System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            // The end starts equal to the begin, so the list is empty, and the size of 32 matches
            // the 128-byte block.
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        // Unlike _initatexit_m, this reports success even when the lock is unavailable and no list
        // was allocated.
        return 1;
    }

    [System.Diagnostics.DebuggerStepThrough] internal static System.ModuleHandle GetModuleHandle()
    {
        // This gives the handle of the module that contains c.ThisModule, which ResolveMethod uses
        // to look up tokens.
        return typeof(c.ThisModule).Module.ModuleHandle;
    }

    [System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical] internal unsafe static delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
    {
        // The function pointer is not called. Its value is cast to int and used as a metadata
        // token, which is resolved in this module, and the entry point of the resolved method is
        // returned. The token must name a method in this module, or ResolveMethodHandle throws.
        return ((delegate*<void*>)GetModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer().ToPointer());
    }
}
