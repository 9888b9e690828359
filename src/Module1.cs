/*
 * Provides static helpers that work on native objects through raw pointers and fixed byte offsets.
 * They cover accessors and copy routines for the RTX, Antenna, Channel, DAD, Array, Encoder and
 * GPS records and for the configuration that holds their maps. They also supply pieces of strings,
 * vectors, red-black-tree maps, file and string stream buffers, and the module's startup, unload
 * and exit-callback plumbing. The extern declarations at the top bind runtime, library and local
 * native entry points, and the helpers below call them. Assign and copy-construct routines copy
 * scalars field by field and hand owned strings, maps, vectors and shared pointers to their own
 * assign calls, so a target never shares storage with its source. The startup code shares static
 * flags and counters: InitializeLanguageSupport counts a domain before InitializeModule,
 * DomainUnload and Cleanup decrement that count, and exit callbacks are stored through
 * _atexit_helper under the lock that InitializeLock creates.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
	/// <summary>
	/// Flag that guards DomainUnload: the Interlocked.Exchange there sets it to 1 and only the
	/// caller that saw 0 runs the teardown, so the unload body runs at most once until
	/// ResetUninitialized puts it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitialized;

	/// <summary>
	/// Progress state that ResetProgressStateA returns to Uninitialized; the shown code only resets
	/// it.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State progressStateA;

	/// <summary>
	/// Boolean flag that ResetInitFlag clears; nothing else in the shown code writes it.
	/// </summary>
	[FixedAddressValueType]
	internal static bool initFlag;

	/// <summary>
	/// Progress state that ResetProgressStateB returns to Uninitialized.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State progressStateB;

	/// <summary>
	/// While this is 0, DomainUnload does nothing at all, so a domain that never finished
	/// initialising does not run exit callbacks or decrement the domain count there;
	/// ResetInitialized sets it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;

	/// <summary>
	/// Progress state that ResetProgressStateC returns to Uninitialized.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State progressStateC;

	/// <summary>
	/// Progress state that ResetProgressStateD returns to Uninitialized.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State progressStateD;

	/// <summary>
	/// Capacity of the per-domain exit list counted in 4-byte slots, not bytes;
	/// _initatexit_app_domain sets it to 32 for its 128-byte block, and _atexit_helper grows it
	/// together with the block.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Start of the per-domain exit list, kept only in the form EncodePointer returns; any reader
	/// must pass it through DecodePointer first, as _atexit_helper does with the list bounds it
	/// receives.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Encoded end of the per-domain exit list, one slot past the last stored callback; it starts
	/// equal to the begin pointer, which means the list is empty.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// The lock object's GCHandle stored as a raw pointer; null means no lock object exists, and
	/// GetLockHandle turns a non-null value back into a GCHandle with GCHandle.FromIntPtr.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* lockHandle;

	/// <summary>
	/// Number of AddLockReference calls not yet matched by RemoveLockReference; it is set to 0 when
	/// a new lock object is created, and reaching 0 again makes RemoveLockReference call
	/// FreeLockHandle.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;

	/// <summary>
	/// Reverses EncodePointer; _atexit_helper decodes the stored begin and end of an exit list with
	/// it before doing pointer arithmetic on them.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* DecodePointer(void* Ptr);

	[DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl)]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _encoded_null();

	/// <summary>
	/// The exit-list initialisers store their block pointers only in encoded form, and
	/// _atexit_helper re-encodes both bounds after every append, so the stored values never hold a
	/// plain address.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* EncodePointer(void* Ptr);

	/// <summary>
	/// The three vector tidy helpers and ChannelVectorAssign call this on the container before its
	/// storage is freed or overwritten.
	/// </summary>
	[DllImport("MSVCP100.dll", EntryPoint = "OrphanAll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void OrphanAll(std._Container_base0* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "SwapAll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SwapAll(std._Container_base0* p0, std._Container_base0* p1);

	[DllImport("MSVCP100.dll", EntryPoint = "FacetIncref", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FacetIncref(std.locale.facet* p0);

	/// <summary>
	/// PushFacetNode allocates its 8-byte list nodes through this import and copes with a null
	/// result itself.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint = "new", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(uint p0);

	[DllImport("MSVCR100.dll", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("MSVCR100.dll", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxDetectRethrow(void* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "_CxxThrowException", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("MSVCR100.dll", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	/// <summary>
	/// Every release of string, vector, tree-node and facet-node storage in this class ends in this
	/// import; the four-argument delete overload further down forwards here and ignores its extra
	/// arguments.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint = "delete", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("MSVCR100.dll", EntryPoint = "DeleteArray", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteArray(void* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// The count is in bytes: CopyWideChars doubles its character count and UIntVectorMove
	/// multiplies its element count by 4 before calling it.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint = "memmove", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

	[DllImport("MSVCP100.dll", EntryPoint = "ThrowLengthError", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ThrowLengthError(sbyte* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "ThrowOutOfRange", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ThrowOutOfRange(sbyte* p0);

	/// <summary>
	/// Two C# overloads share the ExceptionConstruct entry point: this one takes another exception
	/// record as the source, the next takes a pointer to a text pointer.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint = "ExceptionConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* ExceptionConstruct(std.exception* p0, std.exception* p1);

	[DllImport("MSVCR100.dll", EntryPoint = "ExceptionConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* ExceptionConstruct(std.exception* p0, sbyte** p1);

	[DllImport("MSVCR100.dll", EntryPoint = "ExceptionDestroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ExceptionDestroy(std.exception* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "LocaleIdValue", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint LocaleIdValue(std.locale.id* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "FacetDecref", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.locale.facet* FacetDecref(std.locale.facet* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "LocimpCopy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.locale._Locimp* LocimpCopy(std.locale._Locimp* p0, std.locale._Locimp* p1);

	[DllImport("MSVCP100.dll", EntryPoint = "LocimpAddFacet", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LocimpAddFacet(std.locale._Locimp* p0, std.locale.facet* p1, uint p2);

	/// <summary>
	/// FilebufInitCodecvt uses this result to decide whether offset 68 of a file buffer holds a
	/// converter or stays 0.
	/// </summary>
	[DllImport("MSVCP100.dll", EntryPoint = "CodecvtAlwaysNoconv", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool CodecvtAlwaysNoconv(std.codecvt_base* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "CodecvtWideIn", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CodecvtWideIn(std.codecvt_wchar* p0, int* p1, sbyte* p2, sbyte* p3, sbyte** p4, ushort* p5, ushort* p6, ushort** p7);

	[DllImport("MSVCP100.dll", EntryPoint = "CodecvtWideOut", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CodecvtWideOut(std.codecvt_wchar* p0, int* p1, ushort* p2, ushort* p3, ushort** p4, sbyte* p5, sbyte* p6, sbyte** p7);

	[DllImport("MSVCP100.dll", EntryPoint = "CodecvtWideConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.codecvt_wchar* CodecvtWideConstruct(std.codecvt_wchar* p0, uint p1);

	[DllImport("MSVCP100.dll", EntryPoint = "CodecvtWideGetCat", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint CodecvtWideGetCat(std.locale.facet** p0, std.locale* p1);

	[DllImport("MSVCP100.dll", EntryPoint = "CodecvtWideDestroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CodecvtWideDestroy(std.codecvt_wchar* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "IosGood", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool IosGood(std.ios_base* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "IosFail", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool IosFail(std.ios_base* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "IosFlags", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int IosFlags(std.ios_base* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "IosWidth", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long IosWidth(std.ios_base* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "IosWidth", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long IosWidth(std.ios_base* p0, long p1);

	[DllImport("MSVCP100.dll", EntryPoint = "StreamWriteText", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.al* StreamWriteText(std.al* p0, sbyte* p1);

	[DllImport("MSVCP100.dll", EntryPoint = "StreambufDestroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void StreambufDestroy(std.an* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "IosDestroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void IosDestroy(std.ao* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "IosClear", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void IosClear(std.ao* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("MSVCP100.dll", EntryPoint = "IosSetState", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void IosSetState(std.ao* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("MSVCP100.dll", EntryPoint = "IosRdbuf", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.an* IosRdbuf(std.ao* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "OstreamDestroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void OstreamDestroy(std.ap* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "OstreamInsert", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ap* OstreamInsert(std.ap* p0, int p1);

	[DllImport("MSVCP100.dll", EntryPoint = "OstreamFlush", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ap* OstreamFlush(std.ap* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "IstreamDestroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void IstreamDestroy(std.ah* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "IstreamExtract", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ah* IstreamExtract(std.ah* p0, uint* p1);

	[DllImport("MSVCP100.dll", EntryPoint = "IstreamExtract", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ah* IstreamExtract(std.ah* p0, float* p1);

	[DllImport("MSVCP100.dll", EntryPoint = "IostreamDestroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void IostreamDestroy(std.aq* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "CodecvtCharIn", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CodecvtCharIn(std.codecvt_char* p0, int* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

	[DllImport("MSVCP100.dll", EntryPoint = "CodecvtCharOut", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CodecvtCharOut(std.codecvt_char* p0, int* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

	/// <summary>
	/// The Streambuf imports below read and move the get and put area pointers; FilebufPutback,
	/// FilebufSetBack, FilebufResetBack and StringbufTidy are built on them.
	/// </summary>
	[DllImport("MSVCP100.dll", EntryPoint = "StreambufReadChar", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int StreambufReadChar(std.an* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "StreambufWriteChar", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int StreambufWriteChar(std.an* p0, sbyte p1);

	[DllImport("MSVCP100.dll", EntryPoint = "StreambufEback", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* StreambufEback(std.an* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "StreambufGptr", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* StreambufGptr(std.an* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "StreambufPbase", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* StreambufPbase(std.an* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "StreambufPptr", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* StreambufPptr(std.an* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "StreambufEgptr", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* StreambufEgptr(std.an* p0);

	/// <summary>
	/// Takes the start, the current position and the end of the get area in that order;
	/// FilebufSetBack uses it to point the whole get area at the one-byte putback slot.
	/// </summary>
	[DllImport("MSVCP100.dll", EntryPoint = "StreambufSetg", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void StreambufSetg(std.an* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	[DllImport("MSVCP100.dll", EntryPoint = "StreambufEpptr", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* StreambufEpptr(std.an* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "StreambufGptrDecrement", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* StreambufGptrDecrement(std.an* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "StreambufGnext", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* StreambufGnext(std.an* p0);

	/// <summary>
	/// Two C# overloads share StreambufSetp, one with a start and end and one that also passes a
	/// third pointer; StringbufTidy uses the two-pointer form with nulls to empty the put area.
	/// </summary>
	[DllImport("MSVCP100.dll", EntryPoint = "StreambufSetp", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void StreambufSetp(std.an* p0, sbyte* p1, sbyte* p2);

	[DllImport("MSVCP100.dll", EntryPoint = "StreambufSetp", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void StreambufSetp(std.an* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	[DllImport("MSVCP100.dll", EntryPoint = "StreambufPnext", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* StreambufPnext(std.an* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "IosFill", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte IosFill(std.ao* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "IosConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ao* IosConstruct(std.ao* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "OstreamConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ap* OstreamConstruct(std.ap* p0, std.an* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

	[DllImport("MSVCP100.dll", EntryPoint = "IstreamConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ah* IstreamConstruct(std.ah* p0, std.an* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

	[DllImport("MSVCP100.dll", EntryPoint = "IstreamIpfx", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool IstreamIpfx(std.ah* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[DllImport("MSVCP100.dll", EntryPoint = "IostreamConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.aq* IostreamConstruct(std.aq* p0, std.an* p1, int p2);

	[DllImport("MSVCP100.dll", EntryPoint = "CodecvtCharUnshift", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CodecvtCharUnshift(std.codecvt_char* p0, int* p1, sbyte* p2, sbyte* p3, sbyte** p4);

	[DllImport("MSVCP100.dll", EntryPoint = "StreambufConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.an* StreambufConstruct(std.an* p0);

	/// <summary>
	/// The no-argument form clears the buffer's pointers; FilebufInit and FilebufClose call it
	/// before binding or dropping a file.
	/// </summary>
	[DllImport("MSVCP100.dll", EntryPoint = "StreambufInit", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void StreambufInit(std.an* p0);

	/// <summary>
	/// Same C# name as the overload above but bound to the StreambufInitPointers entry point;
	/// FilebufInit passes addresses inside the file record for both the get side and the put side.
	/// </summary>
	[DllImport("MSVCP100.dll", EntryPoint = "StreambufInitPointers", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void StreambufInit(std.an* p0, sbyte** p1, sbyte** p2, int* p3, sbyte** p4, sbyte** p5, int* p6);

	[DllImport("MSVCP100.dll", EntryPoint = "IosTie", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ap* IosTie(std.ao* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "OstreamOsfx", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void OstreamOsfx(std.ap* p0);

	[DllImport("MSVCP100.dll", EntryPoint = "StreambufGetLocale", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.locale* StreambufGetLocale(std.an* p0, std.locale* p1);

	[DllImport("MSVCP100.dll", EntryPoint = "CodecvtCharGetCat", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint CodecvtCharGetCat(std.locale.facet** p0, std.locale* p1);

	[DllImport("MSVCP100.dll", EntryPoint = "StreambufGetChars", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long StreambufGetChars(std.an* p0, sbyte* p1, long p2);

	[DllImport("MSVCP100.dll", EntryPoint = "IstreamExtract", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ah* IstreamExtract(std.ah* p0, int* p1);

	[DllImport("MSVCR100.dll", EntryPoint = "new", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(uint p0, int p1, sbyte* p2, int p3);

	[DllImport("MSVCR100.dll", EntryPoint = "fclose", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fclose(_iobuf* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "fwrite", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

	[DllImport("MSVCR100.dll", EntryPoint = "memcpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int memcpy_s(void* p0, uint p1, void* p2, uint p3);

	[DllImport("MSVCR100.dll", EntryPoint = "_lock_file", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _lock_file(_iobuf* p0);

	/// <summary>
	/// FilebufSetbuf passes 4 as the mode when both the buffer and the count are empty and 0
	/// otherwise, and treats a 0 return as success.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint = "setvbuf", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int setvbuf(_iobuf* p0, sbyte* p1, int p2, uint p3);

	[DllImport("MSVCR100.dll", EntryPoint = "fsetpos", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fsetpos(_iobuf* p0, long* p1);

	[DllImport("MSVCR100.dll", EntryPoint = "fgetc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fgetc(_iobuf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Poco.Util.XMLConfiguration* XmlConfigurationConstruct(Poco.Util.XMLConfiguration* p0, std.ah* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ConfigHasProperty(Poco.Util.AbstractConfiguration* p0, std.basic_string_char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.basic_string_char* ConfigGetString(Poco.Util.AbstractConfiguration* p0, std.basic_string_char* p1, std.basic_string_char* p2, std.basic_string_char* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ConfigGetInt(Poco.Util.AbstractConfiguration* p0, std.basic_string_char* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ConfigGetInt(Poco.Util.AbstractConfiguration* p0, std.basic_string_char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double ConfigGetDouble(Poco.Util.AbstractConfiguration* p0, std.basic_string_char* p1, double p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ConfigGetBool(Poco.Util.AbstractConfiguration* p0, std.basic_string_char* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Poco.XML.DOMParser* DomParserConstruct(Poco.XML.DOMParser* p0, Poco.XML.NamePool* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DomParserDestroy(Poco.XML.DOMParser* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Poco.XML.Document* DomParserParse(Poco.XML.DOMParser* p0, Poco.XML.InputSource* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Poco.XML.InputSource* InputSourceConstruct(Poco.XML.InputSource* p0, std.ah* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void InputSourceDestroy(Poco.XML.InputSource* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Poco.NotFoundException* NotFoundExceptionConstruct(Poco.NotFoundException* p0, std.basic_string_char* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Poco.SyntaxException* SyntaxExceptionConstruct(Poco.SyntaxException* p0, std.basic_string_char* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Poco.NullPointerException* NullPointerExceptionConstruct(Poco.NullPointerException* p0, int p1);

	[DllImport("MSVCR100.dll", EntryPoint = "fflush", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fflush(_iobuf* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "_fseeki64", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _fseeki64(_iobuf* p0, long p1, int p2);

	[DllImport("MSVCR100.dll", EntryPoint = "fgetpos", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fgetpos(_iobuf* p0, long* p1);

	[DllImport("MSVCR100.dll", EntryPoint = "ungetc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ungetc(int p0, _iobuf* p1);

	[DllImport("MSVCR100.dll", EntryPoint = "_unlock_file", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _unlock_file(_iobuf* p0);

	[DllImport("KERNEL32.dll", EntryPoint = "InterlockedDecrement", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int InterlockedDecrement(int* p0);

	/// <summary>
	/// Takes a wide, zero-terminated path and two integer arguments and returns a C file record, or
	/// whatever the library returns on failure.
	/// </summary>
	[DllImport("MSVCP100.dll", EntryPoint = "OpenFileWide", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe _iobuf* OpenFileWide(ushort* p0, int p1, int p2);

	[DllImport("MSVCP100.dll", EntryPoint = "LocimpInit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.locale._Locimp* LocimpInit();

	[DllImport("MSVCP100.dll", EntryPoint = "LocimpGetGlobal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.locale._Locimp* LocimpGetGlobal();

	[DllImport("MSVCP100.dll", EntryPoint = "LocaleIsInitialized", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool LocaleIsInitialized();

	/// <summary>
	/// ReleaseFacets brackets its walk of facetList with LockitEnter and LockitLeave using lock id
	/// 0, and only leaves if the enter completed.
	/// </summary>
	[DllImport("MSVCP100.dll", EntryPoint = "LockitEnter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void LockitEnter(int p0);

	[DllImport("MSVCP100.dll", EntryPoint = "LockitLeave", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void LockitLeave(int p0);

	[DllImport("MSVCR100.dll", EntryPoint = "BadCastConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.bad_cast* BadCastConstruct(std.bad_cast* p0, sbyte* p1);

	[DllImport("MSVCR100.dll", EntryPoint = "fputc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fputc(int p0, _iobuf* p1);

	[DllImport("MSVCP100.dll", EntryPoint = "OstreamInsert", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ap* OstreamInsert(std.ap* p0, ushort p1);

	[DllImport("MSVCP100.dll", EntryPoint = "OstreamInsert", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ap* OstreamInsert(std.ap* p0, uint p1);

	[DllImport("MSVCP100.dll", EntryPoint = "OstreamInsert", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ap* OstreamInsert(std.ap* p0, float p1);

	/// <summary>
	/// Bound to PocoXML.dll with thiscall; the element comes first, then the attribute name and
	/// value strings.
	/// </summary>
	[DllImport("PocoXML.dll", EntryPoint = "ElementSetAttribute", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ElementSetAttribute(Poco.XML.Element* p0, std.basic_string_char* p1, std.basic_string_char* p2);

	[DllImport("PocoXML.dll", EntryPoint = "DocumentConstruct", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Poco.XML.Document* DocumentConstruct(Poco.XML.Document* p0, Poco.XML.NamePool* p1);

	[DllImport("PocoXML.dll", EntryPoint = "DocumentCreateElement", CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Poco.XML.Element* DocumentCreateElement(Poco.XML.Document* p0, std.basic_string_char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	[DllImport("MSVCR100.dll", EntryPoint = "_amsg_exit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[DllImport("KERNEL32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// ExitCallback calls this only when initializedNativeFromCctor is set, so native shutdown runs
	/// only when native startup happened from the type initializer.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint = "_cexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("MSVCR100.dll", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("MSVCR100.dll", EntryPoint = "terminate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	[DllImport("MSVCR100.dll", EntryPoint = "memcpy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memcpy(void* p0, void* p1, uint p2);

	/// <summary>
	/// Two-argument delete that does nothing; every construct helper in this class calls it from
	/// its finally block when construction did not complete, so that path releases no memory.
	/// </summary>
	unsafe internal static void delete(void* h, void* n)
	{
	}

	/// <summary>
	/// The count is in 2-byte characters and is doubled by the left shift to get the byte count for
	/// memmove, so count 5 moves 10 bytes; the return value is the destination pointer that memmove
	/// returns.
	/// </summary>
	unsafe internal static ushort* CopyWideChars(ushort* first1, ushort* first2, uint count)
	{
		return (ushort*)memmove((void*)first1, (void*)first2, count << 1);
	}

	/// <summary>
	/// Passes the object to ExceptionDestroy as its base exception record; nothing else is released
	/// here.
	/// </summary>
	unsafe internal static void DestroyRuntimeError(std.runtime_error* h)
	{
		ExceptionDestroy((std.exception*)h);
	}

	/// <summary>
	/// The 24-byte RTX record holds the frequency at 0, the id at 4, x, y and z at 8, 12 and 16 and
	/// a value at 20; this constructor writes only the id and leaves the other fields as the memory
	/// held them.
	/// </summary>
	unsafe internal static GPRConfiguration.RTX* RtxConstruct(GPRConfiguration.RTX* h, int id)
	{
		*(int*)((nint)h + 4) = id;
		return h;
	}

	/// <summary>
	/// Nothing to release, because the record holds only numbers; RtxVectorTidy and the RTX tree
	/// eraser free its storage without calling this.
	/// </summary>
	unsafe internal static void RtxDestroy(GPRConfiguration.RTX* h)
	{
	}

	/// <summary>
	/// The uint is stored as int bits and RtxGetFrequency casts it back, so any value, including
	/// those above int.MaxValue, reads back unchanged.
	/// </summary>
	unsafe internal static void RtxSetFrequency(GPRConfiguration.RTX* h, uint freqMHz)
	{
		*(int*)h = (int)freqMHz;
	}

	unsafe internal static void RtxSetPosition(GPRConfiguration.RTX* h, float x, float y, float z)
	{
		*(float*)((nint)h + 8) = x;
		*(float*)((nint)h + 12) = y;
		*(float*)((nint)h + 16) = z;
	}

	unsafe internal static void RtxSetValue(GPRConfiguration.RTX* h, float value)
	{
		*(float*)((nint)h + 20) = value;
	}

	/// <summary>
	/// Signed id at offset 4; it is -1 after RtxReset.
	/// </summary>
	unsafe internal static int RtxGetId(GPRConfiguration.RTX* h)
	{
		return *(int*)((nint)h + 4);
	}

	unsafe internal static uint RtxGetFrequency(GPRConfiguration.RTX* h)
	{
		return (uint)(*(int*)h);
	}

	unsafe internal static float RtxGetX(GPRConfiguration.RTX* h)
	{
		return *(float*)((nint)h + 8);
	}

	unsafe internal static float RtxGetY(GPRConfiguration.RTX* h)
	{
		return *(float*)((nint)h + 12);
	}

	unsafe internal static float RtxGetZ(GPRConfiguration.RTX* h)
	{
		return *(float*)((nint)h + 16);
	}

	unsafe internal static float RtxGetValue(GPRConfiguration.RTX* h)
	{
		return *(float*)((nint)h + 20);
	}

	/// <summary>
	/// Marks the record by setting the id to -1; frequency, position and value are not touched.
	/// </summary>
	unsafe internal static void RtxReset(GPRConfiguration.RTX* h)
	{
		*(int*)((nint)h + 4) = -1;
	}

	/// <summary>
	/// The Antenna record, 96 bytes, holds the id at 0, a name string at 4, the DAD id at 32, the
	/// angle at 36, x, y and z at 40 to 48, the type at 52, two maps at 56 and 72 and the width and
	/// height at 88 and 92; the name is copied with the same start 0 and count uint.MaxValue that
	/// StringAssign(h, right) uses.
	/// </summary>
	unsafe internal static void AntennaSetName(GPRConfiguration.Antenna* h, std.basic_string_char* t)
	{
		StringAssign((std.basic_string_char*)((nint)h + 4), t, 0U, uint.MaxValue);
	}

	/// <summary>
	/// Stored as int bits; AntennaGetDadId casts back to uint, so the value round-trips.
	/// </summary>
	unsafe internal static void AntennaSetDadId(GPRConfiguration.Antenna* h, uint dadID)
	{
		*(int*)((nint)h + 32) = (int)dadID;
	}

	/// <summary>
	/// Stored as a signed int but AntennaGetType returns it as uint, so a type of -1 reads back as
	/// 4294967295.
	/// </summary>
	unsafe internal static void AntennaSetType(GPRConfiguration.Antenna* h, int type)
	{
		*(int*)((nint)h + 52) = type;
	}

	unsafe internal static void AntennaSetAngle(GPRConfiguration.Antenna* h, float angle)
	{
		*(float*)((nint)h + 36) = angle;
	}

	unsafe internal static void AntennaSetPosition(GPRConfiguration.Antenna* h, float x, float y, float z)
	{
		*(float*)((nint)h + 40) = x;
		*(float*)((nint)h + 44) = y;
		*(float*)((nint)h + 48) = z;
	}

	/// <summary>
	/// Here n is the antenna and h is the height argument; width goes to offset 88 and height to
	/// 92.
	/// </summary>
	unsafe internal static void AntennaSetSize(GPRConfiguration.Antenna* n, float w, float h)
	{
		*(float*)((nint)n + 88) = w;
		*(float*)((nint)n + 92) = h;
	}

	/// <summary>
	/// The id at offset 0 has no setter in this class; among the shown methods only AntennaAssign
	/// writes it.
	/// </summary>
	unsafe internal static uint AntennaGetId(GPRConfiguration.Antenna* h)
	{
		return (uint)(*(int*)h);
	}

	unsafe internal static uint AntennaGetDadId(GPRConfiguration.Antenna* h)
	{
		return (uint)(*(int*)((nint)h + 32));
	}

	unsafe internal static uint AntennaGetType(GPRConfiguration.Antenna* h)
	{
		return (uint)(*(int*)((nint)h + 52));
	}

	unsafe internal static float AntennaGetAngle(GPRConfiguration.Antenna* h)
	{
		return *(float*)((nint)h + 36);
	}

	unsafe internal static float AntennaGetX(GPRConfiguration.Antenna* h)
	{
		return *(float*)((nint)h + 40);
	}

	unsafe internal static float AntennaGetY(GPRConfiguration.Antenna* h)
	{
		return *(float*)((nint)h + 44);
	}

	unsafe internal static float AntennaGetZ(GPRConfiguration.Antenna* h)
	{
		return *(float*)((nint)h + 48);
	}

	unsafe internal static float AntennaGetWidth(GPRConfiguration.Antenna* h)
	{
		return *(float*)((nint)h + 88);
	}

	unsafe internal static float AntennaGetHeight(GPRConfiguration.Antenna* h)
	{
		return *(float*)((nint)h + 92);
	}

	/// <summary>
	/// Copies field by field. The name at offset 4 and the two maps at 56 and 72 go through their
	/// own assign calls, so the target keeps owning separate copies.
	/// </summary>
	unsafe internal static GPRConfiguration.Antenna* AntennaAssign(GPRConfiguration.Antenna* h, GPRConfiguration.Antenna* n)
	{
		*(int*)h = *(int*)n;
		// Offset 4 to 31 is the name string, so it must go through StringAssign rather than a word
		// copy; copying the pointer word would leave two antennas freeing the same heap text.
		StringAssign((std.basic_string_char*)((nint)h + 4), (std.basic_string_char*)((nint)n + 4), 0U, uint.MaxValue);
		*(int*)((nint)h + 32) = *(int*)((nint)n + 32);
		*(float*)((nint)h + 36) = *(float*)((nint)n + 36);
		*(float*)((nint)h + 40) = *(float*)((nint)n + 40);
		*(float*)((nint)h + 44) = *(float*)((nint)n + 44);
		*(float*)((nint)h + 48) = *(float*)((nint)n + 48);
		*(int*)((nint)h + 52) = *(int*)((nint)n + 52);
		// The two maps are assigned node by node through MapAssign, so each antenna owns its own
		// tree after the copy.
		MapAssign((std.map_uint_RTX*)((nint)h + 56), (std.map_uint_RTX*)((nint)n + 56));
		MapAssign((std.map_uint_RTX*)((nint)h + 72), (std.map_uint_RTX*)((nint)n + 72));
		*(float*)((nint)h + 88) = *(float*)((nint)n + 88);
		*(float*)((nint)h + 92) = *(float*)((nint)n + 92);
		return h;
	}

	/// <summary>
	/// Builds an antenna through AntennaConstruct with -1 as the id argument.
	/// </summary>
	unsafe internal static void AntennaConstructDefault(GPRConfiguration.Antenna* h)
	{
		AntennaConstruct(h, -1);
	}

	/// <summary>
	/// Treats the map's storage as its tree and passes it to TreeDestroy, which owns releasing the
	/// nodes and head.
	/// </summary>
	unsafe internal static void RtxMapDestroy(std.map_uint_RTX* h)
	{
		TreeDestroy((std._Tree_uint_RTX*)h);
	}

	/// <summary>
	/// A narrow string stores its size at offset 16 and its capacity at 20; a capacity of 16 or
	/// more means the first word is a heap pointer, otherwise the text lives in the first 16 bytes.
	/// Tidying frees any heap block and resets to an empty inline string, so capacity 31 frees the
	/// block while capacity 15 frees nothing.
	/// </summary>
	unsafe internal static void StringTidy(std.basic_string_char* h)
	{
		if (16U <= (uint)(*(int*)((nint)h + 20)))
		{
			delete((void*)*(int*)h);
		}
		*(int*)((nint)h + 20) = 15;
		*(int*)((nint)h + 16) = 0;
		*(sbyte*)h = 0;
	}

	/// <summary>
	/// Copies the whole of right by passing start 0 and count uint.MaxValue to the four-argument
	/// StringAssign.
	/// </summary>
	unsafe internal static std.basic_string_char* StringAssign(std.basic_string_char* h, std.basic_string_char* right)
	{
		return StringAssign(h, right, 0U, uint.MaxValue);
	}

	/// <summary>
	/// First makes h an empty inline wide string with capacity 7, because 8 two-byte characters
	/// fill the 16-byte inline buffer, then copies right through WideStringAssign; right itself is
	/// not cleared here.
	/// </summary>
	[SpecialName]
	unsafe internal static std.basic_string_wchar* WideStringMoveConstruct(std.basic_string_wchar* h, std.basic_string_wchar* right)
	{
		*(int*)((nint)h + 20) = 7;
		*(int*)((nint)h + 16) = 0;
		*(short*)h = 0;
		WideStringAssign(h, right, 0U, uint.MaxValue);
		return h;
	}

	/// <summary>
	/// The heap threshold is 8 rather than 16 because wide characters take two bytes each, so
	/// capacity 7 still fits inline with its terminator.
	/// </summary>
	unsafe internal static void WideStringTidy(std.basic_string_wchar* h)
	{
		if (8U <= (uint)(*(int*)((nint)h + 20)))
		{
			delete((void*)*(int*)h);
		}
		*(int*)((nint)h + 20) = 7;
		*(int*)((nint)h + 16) = 0;
		*(short*)h = 0;
	}

	/// <summary>
	/// A vector is three words, first, last and end of storage, and all three at zero means empty
	/// with no storage.
	/// </summary>
	unsafe internal static std.vector_RTX* RtxVectorConstruct(std.vector_RTX* h)
	{
		*(int*)h = 0;
		*(int*)((nint)h + 4) = 0;
		*(int*)((nint)h + 8) = 0;
		return h;
	}

	/// <summary>
	/// RTX records own nothing, so the block is freed without destroying each element; the three
	/// words are zeroed in every case so the vector is empty afterwards.
	/// </summary>
	unsafe internal static void RtxVectorTidy(std.vector_RTX* h)
	{
		if (*(int*)h != 0)
		{
			OrphanAll((std._Container_base0*)h);
			delete((void*)*(int*)h);
		}
		*(int*)h = 0;
		*(int*)((nint)h + 4) = 0;
		*(int*)((nint)h + 8) = 0;
	}

	/// <summary>
	/// Each RTX record is 24 bytes, so a used span of 72 bytes gives a size of 3.
	/// </summary>
	unsafe internal static uint RtxVectorSize(std.vector_RTX* h)
	{
		return (uint)((*(int*)((nint)h + 4) - *(int*)h) / 24);
	}

	/// <summary>
	/// Constructs the object in place through IteratorConstruct and returns the same pointer so the
	/// call can be chained.
	/// </summary>
	unsafe internal static std.u* IteratorInit(std.u* h)
	{
		IteratorConstruct((std.at*)h);
		return h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IteratorEquals(std.u* h, std.u* right)
	{
		return *(int*)h == *(int*)right;
	}

	/// <summary>
	/// Copies the tree's word at offset 4 into the iterator; TreeRoot and TreeRightmost read from
	/// the same word, so the iterator holds that head node.
	/// </summary>
	unsafe internal static std.az* TreeHeadIterator(std._Tree_uint_RTX* h, std.az* n)
	{
		*(int*)n = *(int*)((nint)h + 4);
		return n;
	}

	/// <summary>
	/// Erases a subtree without recursion on the left side: for each node it recursively erases the
	/// right subtree, steps to the left child at offset 0 and frees the node, stopping at a node
	/// whose byte at offset 41 is nonzero. With a root whose right child is R and left child L, R's
	/// subtree goes first, then the root, then L.
	/// </summary>
	unsafe internal static void TreeEraseNodes(std._Tree_uint_RTX* h, std.ba._Node* rootNode)
	{
		std.ba._Node* node = rootNode;
		if (*(sbyte*)((nint)rootNode + 41) == 0)
		{
			do
			{
				TreeEraseNodes(h, (std.ba._Node*)*(int*)((nint)node + 8));
				node = (std.ba._Node*)*(int*)node;
				delete((void*)rootNode);
				rootNode = node;
			}
			while (*(sbyte*)((nint)node + 41) == 0);
		}
	}

	/// <summary>
	/// The head node's slot at offset 8, the same offset NodeRight uses, holds the rightmost node.
	/// </summary>
	unsafe internal static std.ba._Node** TreeRightmost(std._Tree_uint_RTX* h)
	{
		return (std.ba._Node**)(*(int*)((nint)h + 4) + 8);
	}

	/// <summary>
	/// The head node's slot at offset 4, the same offset NodeParent uses, holds the root.
	/// </summary>
	unsafe internal static std.ba._Node** TreeRoot(std._Tree_uint_RTX* h)
	{
		return (std.ba._Node**)(*(int*)((nint)h + 4) + 4);
	}

	/// <summary>
	/// Frees the block whose address sits at offset 4, the same head word that TreeHeadIterator
	/// reads; its nodes must already be erased.
	/// </summary>
	unsafe internal static void FreeTreeHead(std.bb* h)
	{
		delete((void*)*(int*)((nint)h + 4));
	}

	/// <summary>
	/// The key sits at offset 12, right after the three 4-byte links at 0, 4 and 8.
	/// </summary>
	unsafe internal static uint* NodeKey(std.ba._Node* node)
	{
		return (uint*)((nint)node + 12);
	}

	/// <summary>
	/// Compares as unsigned, so a key of 0xFFFFFFFF sorts after 1 although it would be -1 as an
	/// int; h is not used.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool KeyLess(std.ab* h, uint* left, uint* right)
	{
		return (uint)(*(int*)left) < (uint)(*(int*)right);
	}

	unsafe internal static std.ba._Node* IteratorNode(std.at* h)
	{
		return (std.ba._Node*)*(int*)h;
	}

	/// <summary>
	/// Sets the size and writes a zero character at index newSize in whichever buffer is active,
	/// heap when the capacity is 8 or more and inline otherwise; newSize 3 writes the terminator at
	/// byte offset 6.
	/// </summary>
	unsafe internal static void WideStringEos(std.basic_string_wchar* h, uint newSize)
	{
		*(int*)((nint)h + 16) = (int)newSize;
		ushort* data;
		if (8U <= (uint)(*(int*)((nint)h + 20)))
		{
			data = (ushort*)*(int*)h;
		}
		else
		{
			data = (ushort*)h;
		}
		*(short*)((int)(newSize * 2U) + (nint)data) = 0;
	}

	/// <summary>
	/// For this node layout the color byte is at 40 and the nil byte at 41, after the three links,
	/// the key and the stored record; TreeEraseNodes stops on a nonzero nil byte.
	/// </summary>
	unsafe internal static sbyte* NodeIsNil(std.ba._Node* node)
	{
		return (sbyte*)((nint)node + 41);
	}

	unsafe internal static std.ba._Node** NodeLeft(std.ba._Node* node)
	{
		return (std.ba._Node**)node;
	}

	unsafe internal static std.ba._Node** NodeParent(std.ba._Node* node)
	{
		return (std.ba._Node**)((nint)node + 4);
	}

	unsafe internal static std.ba._Node** NodeRight(std.ba._Node* node)
	{
		return (std.ba._Node**)((nint)node + 8);
	}

	/// <summary>
	/// The count is ignored; nodes are released one block at a time through delete.
	/// </summary>
	unsafe internal static void Deallocate(std.bd* h, std.ba._Node* ptr, uint count)
	{
		delete((void*)ptr);
	}

	unsafe internal static void Deallocate(std.ax* h, GPRConfiguration.RTX* ptr, uint count)
	{
		delete((void*)ptr);
	}

	unsafe internal static sbyte* NodeColor(std.ba._Node* node)
	{
		return (sbyte*)((nint)node + 40);
	}

	/// <summary>
	/// The key is the first word of the stored pair.
	/// </summary>
	unsafe internal static uint* PairKey(std.au* value)
	{
		return (uint*)value;
	}

	/// <summary>
	/// The vector's allocator object lives at offset 12, after the first, last and end words, and
	/// is passed on as such.
	/// </summary>
	unsafe internal static GPRConfiguration.RTX* RtxVectorUninitializedMove(std.vector_RTX* h, GPRConfiguration.RTX* first, GPRConfiguration.RTX* last, GPRConfiguration.RTX* ptr)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return RtxUninitializedMove(first, last, ptr, (std.ax*)((nint)h + 12), 0, tag);
	}

	unsafe internal static void SwapBytes(sbyte* left, sbyte* right)
	{
		sbyte b = *left;
		*left = *right;
		*right = b;
	}

	unsafe internal static std.u* IteratorInitAlt(std.u* h)
	{
		IteratorConstruct((std.at*)h);
		return h;
	}

	/// <summary>
	/// The Array record holds the id at 0, the frequency at 4, the vertical flag byte at 8, a name
	/// string at 12 and a Channel vector at 40.
	/// </summary>
	unsafe internal static void ArraySetFrequency(GPRConfiguration.Array* h, uint freqMHz)
	{
		*(int*)((nint)h + 4) = (int)freqMHz;
	}

	/// <summary>
	/// The bool is stored as one byte; ArrayIsVertical treats any nonzero byte as true.
	/// </summary>
	unsafe internal static void ArraySetVertical(GPRConfiguration.Array* h, [MarshalAs(UnmanagedType.U1)] bool vertical)
	{
		*(bool*)((nint)h + 8) = vertical;
	}

	unsafe internal static void ArraySetName(GPRConfiguration.Array* h, std.basic_string_char* n)
	{
		StringAssign((std.basic_string_char*)((nint)h + 12), n, 0U, uint.MaxValue);
	}

	unsafe internal static int ArrayGetId(GPRConfiguration.Array* h)
	{
		return *(int*)h;
	}

	unsafe internal static uint ArrayGetFrequency(GPRConfiguration.Array* h)
	{
		return (uint)(*(int*)((nint)h + 4));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool ArrayIsVertical(GPRConfiguration.Array* h)
	{
		return *(byte*)((nint)h + 8) != 0;
	}

	unsafe internal static GPRConfiguration.Array* ArrayAssign(GPRConfiguration.Array* h, GPRConfiguration.Array* n)
	{
		*(int*)h = *(int*)n;
		*(int*)((nint)h + 4) = *(int*)((nint)n + 4);
		*(byte*)((nint)h + 8) = *(byte*)((nint)n + 8);
		// Name and channel vector go through their own assign calls so the target owns separate
		// storage; the scalars above are plain copies.
		StringAssign((std.basic_string_char*)((nint)h + 12), (std.basic_string_char*)((nint)n + 12), 0U, uint.MaxValue);
		ChannelVectorAssign((std.vector_Channel*)((nint)h + 40), (std.vector_Channel*)((nint)n + 40));
		return h;
	}

	/// <summary>
	/// The Channel record is 52 bytes: id 0, DAD id 4, value 8, samples 12, time window 16, four
	/// flag bytes 20 to 23, the TX pair at 24 and 28, the RX pair at 32 and 36 and x, y, z at 40 to
	/// 48. The constructor clears only the bistatic byte and both pairs; value, samples, time
	/// window, the other flags and the position keep whatever memory held.
	/// </summary>
	unsafe internal static GPRConfiguration.Channel* ChannelConstruct(GPRConfiguration.Channel* h, int id, int dadID)
	{
		*(int*)h = id;
		*(int*)((nint)h + 4) = dadID;
		*(sbyte*)((nint)h + 23) = 0;
		*(int*)((nint)h + 24) = 0;
		*(int*)((nint)h + 24 + 4) = 0;
		*(int*)((nint)h + 32) = 0;
		*(int*)((nint)h + 32 + 4) = 0;
		return h;
	}

	/// <summary>
	/// Channels own nothing, so the channel vector and the channel tree free their storage without
	/// calling a destructor per element.
	/// </summary>
	unsafe internal static void ChannelDestroy(GPRConfiguration.Channel* h)
	{
	}

	unsafe internal static int ChannelGetId(GPRConfiguration.Channel* h)
	{
		return *(int*)h;
	}

	unsafe internal static int ChannelGetDadId(GPRConfiguration.Channel* h)
	{
		return *(int*)((nint)h + 4);
	}

	unsafe internal static int ChannelGetValue(GPRConfiguration.Channel* h)
	{
		return *(int*)((nint)h + 8);
	}

	unsafe internal static int ChannelGetSamples(GPRConfiguration.Channel* h)
	{
		return *(int*)((nint)h + 12);
	}

	unsafe internal static int ChannelGetTimeWindow(GPRConfiguration.Channel* h)
	{
		return *(int*)((nint)h + 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool ChannelGetInterleave(GPRConfiguration.Channel* h)
	{
		return *(byte*)((nint)h + 20) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool ChannelGetInterleaveAlt(GPRConfiguration.Channel* h)
	{
		return *(byte*)((nint)h + 21) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool ChannelIsOn(GPRConfiguration.Channel* h)
	{
		return *(byte*)((nint)h + 22) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool ChannelIsBistatic(GPRConfiguration.Channel* h)
	{
		return *(byte*)((nint)h + 23) != 0;
	}

	/// <summary>
	/// Copies the antenna id and TX id that ChannelSetTx stored at 24 and 28 into the two words of
	/// n and returns n.
	/// </summary>
	unsafe internal static std.cd* ChannelGetTx(GPRConfiguration.Channel* h, std.cd* n)
	{
		*(int*)n = *(int*)((nint)h + 24);
		*(int*)((nint)n + 4) = *(int*)((nint)h + 24 + 4);
		return n;
	}

	/// <summary>
	/// Same as ChannelGetTx for the RX pair at 32 and 36.
	/// </summary>
	unsafe internal static std.cd* ChannelGetRx(GPRConfiguration.Channel* h, std.cd* n)
	{
		*(int*)n = *(int*)((nint)h + 32);
		*(int*)((nint)n + 4) = *(int*)((nint)h + 32 + 4);
		return n;
	}

	unsafe internal static float ChannelGetX(GPRConfiguration.Channel* h)
	{
		return *(float*)((nint)h + 40);
	}

	unsafe internal static float ChannelGetY(GPRConfiguration.Channel* h)
	{
		return *(float*)((nint)h + 44);
	}

	unsafe internal static float ChannelGetZ(GPRConfiguration.Channel* h)
	{
		return *(float*)((nint)h + 48);
	}

	unsafe internal static void ChannelSetValue(GPRConfiguration.Channel* h, int value)
	{
		*(int*)((nint)h + 8) = value;
	}

	unsafe internal static void ChannelSetSamples(GPRConfiguration.Channel* h, int samples)
	{
		*(int*)((nint)h + 12) = samples;
	}

	unsafe internal static void ChannelSetTimeWindow(GPRConfiguration.Channel* h, int ns)
	{
		*(int*)((nint)h + 16) = ns;
	}

	unsafe internal static void ChannelSetInterleave(GPRConfiguration.Channel* h, [MarshalAs(UnmanagedType.U1)] bool interleave)
	{
		*(bool*)((nint)h + 20) = interleave;
	}

	unsafe internal static void ChannelSetInterleaveAlt(GPRConfiguration.Channel* h, [MarshalAs(UnmanagedType.U1)] bool interleave)
	{
		*(bool*)((nint)h + 21) = interleave;
	}

	unsafe internal static void ChannelSetOn(GPRConfiguration.Channel* h, [MarshalAs(UnmanagedType.U1)] bool on)
	{
		*(bool*)((nint)h + 22) = on;
	}

	unsafe internal static void ChannelSetBistatic(GPRConfiguration.Channel* h, [MarshalAs(UnmanagedType.U1)] bool bistatic)
	{
		*(bool*)((nint)h + 23) = bistatic;
	}

	/// <summary>
	/// The antenna id goes to the first word of the pair and the TX id to the second, the order
	/// ChannelGetTx reads back.
	/// </summary>
	unsafe internal static void ChannelSetTx(GPRConfiguration.Channel* h, uint antennaID, uint txID)
	{
		*(int*)((nint)h + 24) = (int)antennaID;
		*(int*)((nint)h + 24 + 4) = (int)txID;
	}

	unsafe internal static void ChannelSetRx(GPRConfiguration.Channel* h, uint antennaID, uint rxID)
	{
		*(int*)((nint)h + 32) = (int)antennaID;
		*(int*)((nint)h + 32 + 4) = (int)rxID;
	}

	unsafe internal static void ChannelSetPosition(GPRConfiguration.Channel* h, float x, float y, float z)
	{
		*(float*)((nint)h + 40) = x;
		*(float*)((nint)h + 44) = y;
		*(float*)((nint)h + 48) = z;
	}

	/// <summary>
	/// Copy constructor that copies every field one by one; since a channel owns nothing it
	/// produces the same bytes as ChannelAssign, and every Channel copy helper below is built on
	/// it.
	/// </summary>
	[SpecialName]
	unsafe internal static GPRConfiguration.Channel* ChannelConstruct(GPRConfiguration.Channel* h, GPRConfiguration.Channel* n)
	{
		*(int*)h = *(int*)n;
		*(int*)((nint)h + 4) = *(int*)((nint)n + 4);
		*(int*)((nint)h + 8) = *(int*)((nint)n + 8);
		*(int*)((nint)h + 12) = *(int*)((nint)n + 12);
		*(int*)((nint)h + 16) = *(int*)((nint)n + 16);
		*(byte*)((nint)h + 20) = *(byte*)((nint)n + 20);
		*(byte*)((nint)h + 21) = *(byte*)((nint)n + 21);
		*(byte*)((nint)h + 22) = *(byte*)((nint)n + 22);
		*(byte*)((nint)h + 23) = *(byte*)((nint)n + 23);
		*(int*)((nint)h + 24) = *(int*)((nint)n + 24);
		*(int*)((nint)h + 24 + 4) = *(int*)((nint)n + 24 + 4);
		*(int*)((nint)h + 32) = *(int*)((nint)n + 32);
		*(int*)((nint)h + 32 + 4) = *(int*)((nint)n + 32 + 4);
		*(float*)((nint)h + 40) = *(float*)((nint)n + 40);
		*(float*)((nint)h + 44) = *(float*)((nint)n + 44);
		*(float*)((nint)h + 48) = *(float*)((nint)n + 48);
		return h;
	}

	/// <summary>
	/// No self-check is needed: copying each field onto itself leaves it unchanged.
	/// </summary>
	unsafe internal static GPRConfiguration.Channel* ChannelAssign(GPRConfiguration.Channel* h, GPRConfiguration.Channel* n)
	{
		*(int*)h = *(int*)n;
		*(int*)((nint)h + 4) = *(int*)((nint)n + 4);
		*(int*)((nint)h + 8) = *(int*)((nint)n + 8);
		*(int*)((nint)h + 12) = *(int*)((nint)n + 12);
		*(int*)((nint)h + 16) = *(int*)((nint)n + 16);
		*(byte*)((nint)h + 20) = *(byte*)((nint)n + 20);
		*(byte*)((nint)h + 21) = *(byte*)((nint)n + 21);
		*(byte*)((nint)h + 22) = *(byte*)((nint)n + 22);
		*(byte*)((nint)h + 23) = *(byte*)((nint)n + 23);
		*(int*)((nint)h + 24) = *(int*)((nint)n + 24);
		*(int*)((nint)h + 24 + 4) = *(int*)((nint)n + 24 + 4);
		*(int*)((nint)h + 32) = *(int*)((nint)n + 32);
		*(int*)((nint)h + 32 + 4) = *(int*)((nint)n + 32 + 4);
		*(float*)((nint)h + 40) = *(float*)((nint)n + 40);
		*(float*)((nint)h + 44) = *(float*)((nint)n + 44);
		*(float*)((nint)h + 48) = *(float*)((nint)n + 48);
		return h;
	}

	/// <summary>
	/// Resets the same fields ChannelConstruct clears, but with the id and DAD id set to -1.
	/// </summary>
	unsafe internal static void ChannelReset(GPRConfiguration.Channel* h)
	{
		*(int*)h = -1;
		*(int*)((nint)h + 4) = -1;
		*(sbyte*)((nint)h + 23) = 0;
		*(int*)((nint)h + 24) = 0;
		*(int*)((nint)h + 24 + 4) = 0;
		*(int*)((nint)h + 32) = 0;
		*(int*)((nint)h + 32 + 4) = 0;
	}

	unsafe internal static void ChannelVectorTidy(std.vector_Channel* h)
	{
		if (*(int*)h != 0)
		{
			OrphanAll((std._Container_base0*)h);
			delete((void*)*(int*)h);
		}
		*(int*)h = 0;
		*(int*)((nint)h + 4) = 0;
		*(int*)((nint)h + 8) = 0;
	}

	unsafe internal static std.vector_Channel* ChannelVectorAssign(std.vector_Channel* h, std.vector_Channel* right)
	{
		// Assigning a vector to itself changes nothing; otherwise there are three cases, chosen by
		// comparing the new count with the old size and the old capacity.
		if ((nint)h != (nint)right)
		{
			OrphanAll((std._Container_base0*)h);
			int rightLast = *(int*)((nint)right + 4);
			int rightFirst = *(int*)right;
			// Counts are element counts at 52 bytes each, so a span of 260 bytes is 5 channels.
			int newCount = (rightLast - rightFirst) / 52;
			if (newCount == 0)
			{
				// An empty source empties h through ChannelVectorEraseAll.
				ChannelVectorEraseAll(h);
			}
			else
			{
				int first = *(int*)h;
				int oldCount = (*(int*)((nint)h + 4) - first) / 52;
				// If the new count fits in the used part, the elements are copied over the
				// existing ones and last is moved to first plus count times 52; with 6 old and 5
				// new, the sixth slot is simply dropped, which is enough since channels own
				// nothing.
				if ((uint)newCount <= (uint)oldCount)
				{
					std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
					ChannelCopyRange((GPRConfiguration.Channel*)rightFirst, (GPRConfiguration.Channel*)rightLast, (GPRConfiguration.Channel*)first, tag);
					*(int*)((nint)h + 4) = (*(int*)((nint)right + 4) - *(int*)right) / 52 * 52 + *(int*)h;
				}
				else if ((uint)newCount <= (uint)((*(int*)((nint)h + 8) - first) / 52))
				{
					// With 3 old, 5 new and room for 8, the first 3 are copied over existing slots
					// starting at middle's counterpart, and the 2 from middle onwards are
					// constructed past the old last, whose returned end becomes the new last.
					GPRConfiguration.Channel* middle = (GPRConfiguration.Channel*)(oldCount * 52 + rightFirst);
					ChannelCopyRange((GPRConfiguration.Channel*)rightFirst, middle, (GPRConfiguration.Channel*)first);
					*(int*)((nint)h + 4) = (int)ChannelVectorUninitializedCopy(h, middle, (GPRConfiguration.Channel*)*(int*)((nint)right + 4), (GPRConfiguration.Channel*)*(int*)((nint)h + 4));
				}
				else
				{
					// The old block is freed before the new allocation. If ChannelVectorAllocate
					// fails, first, last and end are left as it set them.
					if (first != 0)
					{
						delete((void*)first);
					}
					// The count is recomputed from right's words; ChannelVectorAllocate must set
					// first, last and end before the copy writes into the new block.
					uint count = (uint)((*(int*)((nint)right + 4) - *(int*)right) / 52);
					if (ChannelVectorAllocate(h, count))
					{
						*(int*)((nint)h + 4) = (int)ChannelVectorUninitializedCopy(h, (GPRConfiguration.Channel*)*(int*)right, (GPRConfiguration.Channel*)*(int*)((nint)right + 4), (GPRConfiguration.Channel*)*(int*)h);
					}
				}
			}
		}
		return h;
	}

	/// <summary>
	/// Appends a copy of value; the source pointer may point inside this vector's own storage, so
	/// that case is handled separately.
	/// </summary>
	unsafe internal static void ChannelVectorPushBack(std.vector_Channel* h, GPRConfiguration.Channel* value)
	{
		uint last = (uint)(*(int*)((nint)h + 4));
		// Inside means first <= value < last; only then can reallocation move the source.
		bool inside = (nuint)(nint)value < last && (uint)(*(int*)h) <= (nuint)(nint)value;
		if (inside)
		{
			// The position is saved as an index before growing because ChannelVectorReserveMore
			// may move the storage; value at first+104 gives index 2 and the source is rebuilt as
			// the new first plus 104.
			nint index = ((nint)value - *(int*)h) / 52;
			// Growth happens only when last equals the end of storage, so space for one more
			// element always exists before the copy.
			if ((int)last == *(int*)((nint)h + 8))
			{
				ChannelVectorReserveMore(h, 1U);
			}
			GPRConfiguration.Channel* source = (GPRConfiguration.Channel*)(index * 52 + *(int*)h);
			GPRConfiguration.Channel* dest = (GPRConfiguration.Channel*)*(int*)((nint)h + 4);
			bool constructed = false;
			try
			{
				// A null destination skips the copy but still counts as constructed, so last still
				// advances by 52.
				if (dest != null)
				{
					ChannelConstruct(dest, source);
				}
				constructed = true;
			}
			finally
			{
				// If ChannelConstruct throws, the finally block calls the two-argument delete,
				// which does nothing, and the exception continues; last is then not advanced.
				if (!constructed)
				{
					delete((void*)dest, (void*)dest);
				}
			}
			*(int*)((nint)h + 4) = *(int*)((nint)h + 4) + 52;
		}
		else
		{
			if ((int)last == *(int*)((nint)h + 8))
			{
				ChannelVectorReserveMore(h, 1U);
			}
			GPRConfiguration.Channel* dest = (GPRConfiguration.Channel*)*(int*)((nint)h + 4);
			bool constructed = false;
			try
			{
				if (dest != null)
				{
					ChannelConstruct(dest, value);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete((void*)dest, (void*)dest);
				}
			}
			*(int*)((nint)h + 4) = *(int*)((nint)h + 4) + 52;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IteratorNotEquals(std.cc* h, std.cc* right)
	{
		return *(int*)h != *(int*)right;
	}

	/// <summary>
	/// Same append pattern as ChannelVectorPushBack for 4-byte elements, with the index taken by a
	/// right shift of 2.
	/// </summary>
	unsafe internal static void UIntVectorPushBack(std.vector_uint* h, uint* value)
	{
		uint last = (uint)(*(int*)((nint)h + 4));
		bool inside = (nuint)(nint)value < last && (uint)(*(int*)h) <= (nuint)(nint)value;
		if (inside)
		{
			// value at first+12 gives index 3, and the source becomes the possibly moved first
			// plus 12.
			nint index = (nint)value - *(int*)h >> 2;
			if ((int)last == *(int*)((nint)h + 8))
			{
				UIntVectorReserveMore(h, 1U);
			}
			uint* source = (uint*)(index * 4 + *(int*)h);
			uint* dest = (uint*)*(int*)((nint)h + 4);
			bool constructed = false;
			try
			{
				if (dest != null)
				{
					*(int*)dest = *(int*)source;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete((void*)dest, (void*)dest);
				}
			}
			*(int*)((nint)h + 4) = *(int*)((nint)h + 4) + 4;
		}
		else
		{
			if ((int)last == *(int*)((nint)h + 8))
			{
				UIntVectorReserveMore(h, 1U);
			}
			uint* dest = (uint*)*(int*)((nint)h + 4);
			bool constructed = false;
			try
			{
				if (dest != null)
				{
					*(int*)dest = *(int*)value;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete((void*)dest, (void*)dest);
				}
			}
			*(int*)((nint)h + 4) = *(int*)((nint)h + 4) + 4;
		}
	}

	/// <summary>
	/// uint elements own nothing, so only the block is freed before the three words are zeroed.
	/// </summary>
	unsafe internal static void UIntVectorTidy(std.vector_uint* h)
	{
		if (*(int*)h != 0)
		{
			OrphanAll((std._Container_base0*)h);
			delete((void*)*(int*)h);
		}
		*(int*)h = 0;
		*(int*)((nint)h + 4) = 0;
		*(int*)((nint)h + 8) = 0;
	}

	/// <summary>
	/// Same body as ChannelVectorTidy: frees the block and leaves first, last and end at zero, so
	/// capacity is not kept.
	/// </summary>
	unsafe internal static void ChannelVectorClear(std.vector_Channel* h)
	{
		if (*(int*)h != 0)
		{
			OrphanAll((std._Container_base0*)h);
			delete((void*)*(int*)h);
		}
		*(int*)h = 0;
		*(int*)((nint)h + 4) = 0;
		*(int*)((nint)h + 8) = 0;
	}

	unsafe internal static void Deallocate(std.ci* h, GPRConfiguration.Channel* ptr, uint count)
	{
		delete((void*)ptr);
	}

	/// <summary>
	/// Grows by half the current capacity: capacity 10 gives 15, and a request of 20 beats that and
	/// is returned. If capacity plus half would exceed 82595524, grown is 0 and the requested count
	/// is returned instead; capacity 0 also gives 0, so a request of 1 returns 1.
	/// </summary>
	unsafe internal static uint ChannelVectorGrowTo(std.vector_Channel* h, uint count)
	{
		uint capacity = (uint)((*(int*)((nint)h + 8) - *(int*)h) / 52);
		uint half = capacity >> 1;
		uint grown;
		if (82595524U - half < capacity)
		{
			grown = 0U;
		}
		else
		{
			grown = half + capacity;
		}
		uint result = grown;
		if (grown < count)
		{
			result = count;
		}
		return result;
	}

	/// <summary>
	/// Constructs count copies of value at ptr through ChannelUninitializedFill with the allocator
	/// at offset 12 and returns ptr plus count times 52, the end of the filled range.
	/// </summary>
	unsafe internal static GPRConfiguration.Channel* ChannelVectorFill(std.vector_Channel* h, GPRConfiguration.Channel* ptr, uint count, GPRConfiguration.Channel* value)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		ChannelUninitializedFill(ptr, count, value, (std.ci*)((nint)h + 12), 0, tag);
		return (GPRConfiguration.Channel*)((int)(count * 52U) + (nint)ptr);
	}

	unsafe internal static void Deallocate(std.cj* h, uint* ptr, uint count)
	{
		delete((void*)ptr);
	}

	/// <summary>
	/// Copies the range described by the two iterator values into raw storage at ptr, using the
	/// vector's allocator at offset 12.
	/// </summary>
	unsafe internal static GPRConfiguration.Channel* ChannelVectorCopyRange(std.vector_Channel* h, std.cc first, std.cc last, GPRConfiguration.Channel* ptr)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return ChannelUninitializedCopy(first, last, ptr, (std.ci*)((nint)h + 12), tag);
	}

	/// <summary>
	/// Forwards to the tagged overload, which copies front to back and returns the end of the
	/// written range.
	/// </summary>
	unsafe internal static GPRConfiguration.Channel* ChannelCopyRange(GPRConfiguration.Channel* first, GPRConfiguration.Channel* last, GPRConfiguration.Channel* dest)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return ChannelCopyRange(first, last, dest, tag);
	}

	/// <summary>
	/// Constructs copies of first to last into raw storage at ptr and returns the end pointer,
	/// which ChannelVectorAssign stores as the new last.
	/// </summary>
	unsafe internal static GPRConfiguration.Channel* ChannelVectorUninitializedCopy(std.vector_Channel* h, GPRConfiguration.Channel* first, GPRConfiguration.Channel* last, GPRConfiguration.Channel* ptr)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return ChannelUninitializedCopy(first, last, ptr, (std.ci*)((nint)h + 12), tag);
	}

	/// <summary>
	/// The allocator argument is not used; a null destination skips construction but is still
	/// treated as done.
	/// </summary>
	unsafe internal static void ConstructAt(std.ci* allocator, GPRConfiguration.Channel* dest, GPRConfiguration.Channel* source)
	{
		bool constructed = false;
		try
		{
			if (dest != null)
			{
				ChannelConstruct(dest, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)dest, (void*)dest);
			}
		}
	}

	/// <summary>
	/// Same body as ConstructAt: a channel is moved by copying it, and the source is left as it
	/// was.
	/// </summary>
	unsafe internal static void MoveConstructAt(std.ci* allocator, GPRConfiguration.Channel* dest, GPRConfiguration.Channel* source)
	{
		bool constructed = false;
		try
		{
			if (dest != null)
			{
				ChannelConstruct(dest, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)dest, (void*)dest);
			}
		}
	}

	unsafe internal static GPRConfiguration.Channel* ChannelVectorUninitializedMove(std.vector_Channel* h, GPRConfiguration.Channel* first, GPRConfiguration.Channel* last, GPRConfiguration.Channel* ptr)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return ChannelUninitializedMove(first, last, ptr, (std.ci*)((nint)h + 12), 0, tag);
	}

	unsafe internal static GPRConfiguration.Channel* ChannelCopyBackward(GPRConfiguration.Channel* first, GPRConfiguration.Channel* last, GPRConfiguration.Channel* dest)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return ChannelCopyBackward(first, last, dest, tag);
	}

	/// <summary>
	/// The byte count is the element count times 4, so three elements move 12 bytes; the result is
	/// ptr plus that count, one past the last element written.
	/// </summary>
	unsafe internal static uint* UIntVectorMove(std.vector_uint* h, uint* first, uint* last, uint* ptr)
	{
		uint byteCount = (uint)(int)(((nint)last - (nint)first >> 2) * 4);
		return (uint*)((nint)memmove((void*)ptr, (void*)first, byteCount) + (int)byteCount);
	}

	/// <summary>
	/// Copies front to back, so if the ranges overlap the destination must not start above first;
	/// ChannelCopyBackward covers that case. Returns dest advanced past the last copy.
	/// </summary>
	unsafe internal static GPRConfiguration.Channel* ChannelCopyRange(GPRConfiguration.Channel* first, GPRConfiguration.Channel* last, GPRConfiguration.Channel* dest, std._Nonscalar_ptr_iterator_tag tag)
	{
		for (GPRConfiguration.Channel* source = first; (nint)source != (nint)last; source = (GPRConfiguration.Channel*)((nint)source + 52))
		{
			ChannelConstruct(dest, source);
			dest = (GPRConfiguration.Channel*)((nint)dest + 52);
		}
		return dest;
	}

	/// <summary>
	/// Constructs a copy of value in every 52-byte slot from first up to last; an empty range
	/// writes nothing.
	/// </summary>
	unsafe internal static void ChannelFill(GPRConfiguration.Channel* first, GPRConfiguration.Channel* last, GPRConfiguration.Channel* value)
	{
		for (GPRConfiguration.Channel* item = first; (nint)item != (nint)last; item = (GPRConfiguration.Channel*)((nint)item + 52))
		{
			ChannelConstruct(item, value);
		}
	}

	/// <summary>
	/// dest is the end of the target range and copies go from the back: with 2 elements and dest D,
	/// it writes D-52 from last-52 and then D-104 from first, and returns D-104, the start of the
	/// written range.
	/// </summary>
	unsafe internal static GPRConfiguration.Channel* ChannelCopyBackward(GPRConfiguration.Channel* first, GPRConfiguration.Channel* last, GPRConfiguration.Channel* dest, std._Nonscalar_ptr_iterator_tag tag)
	{
		GPRConfiguration.Channel* source = last;
		while ((nint)source != (nint)first)
		{
			source = (GPRConfiguration.Channel*)((nint)source - 52);
			dest = (GPRConfiguration.Channel*)((nint)dest - 52);
			ChannelConstruct(dest, source);
		}
		return dest;
	}

	/// <summary>
	/// Same body as ChannelCopyRange: front-to-back copy returning the end of the written range.
	/// </summary>
	unsafe internal static GPRConfiguration.Channel* ChannelCopyForward(GPRConfiguration.Channel* first, GPRConfiguration.Channel* last, GPRConfiguration.Channel* dest, std._Nonscalar_ptr_iterator_tag tag)
	{
		for (GPRConfiguration.Channel* source = first; (nint)source != (nint)last; source = (GPRConfiguration.Channel*)((nint)source + 52))
		{
			ChannelConstruct(dest, source);
			dest = (GPRConfiguration.Channel*)((nint)dest + 52);
		}
		return dest;
	}

	/// <summary>
	/// Same body as ConstructAt, kept as a separate entry for copy construction.
	/// </summary>
	unsafe internal static void CopyConstructAt(std.ci* allocator, GPRConfiguration.Channel* dest, GPRConfiguration.Channel* source)
	{
		bool constructed = false;
		try
		{
			if (dest != null)
			{
				ChannelConstruct(dest, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)dest, (void*)dest);
			}
		}
	}

	unsafe internal static void BoolStructNoop(std._Bool_struct* h)
	{
	}

	/// <summary>
	/// The DAD record holds the IP string at 0, the port at 28, the id at 32, the type at 36, four
	/// floats at 40 to 52, three ushorts at 56 to 60, three flag bytes at 62 to 64 and a ushort
	/// value at 66. Only the string needs StringAssign; the id has no setter in this class and is
	/// copied here.
	/// </summary>
	unsafe internal static GPRConfiguration.DAD* DadAssign(GPRConfiguration.DAD* h, GPRConfiguration.DAD* n)
	{
		StringAssign((std.basic_string_char*)h, (std.basic_string_char*)n, 0U, uint.MaxValue);
		*(int*)((nint)h + 28) = *(int*)((nint)n + 28);
		*(int*)((nint)h + 32) = *(int*)((nint)n + 32);
		*(int*)((nint)h + 36) = *(int*)((nint)n + 36);
		*(float*)((nint)h + 40) = *(float*)((nint)n + 40);
		*(float*)((nint)h + 44) = *(float*)((nint)n + 44);
		*(float*)((nint)h + 48) = *(float*)((nint)n + 48);
		*(float*)((nint)h + 52) = *(float*)((nint)n + 52);
		*(ushort*)((nint)h + 56) = *(ushort*)((nint)n + 56);
		*(ushort*)((nint)h + 58) = *(ushort*)((nint)n + 58);
		*(ushort*)((nint)h + 60) = *(ushort*)((nint)n + 60);
		*(byte*)((nint)h + 62) = *(byte*)((nint)n + 62);
		*(byte*)((nint)h + 63) = *(byte*)((nint)n + 63);
		*(byte*)((nint)h + 64) = *(byte*)((nint)n + 64);
		*(ushort*)((nint)h + 66) = *(ushort*)((nint)n + 66);
		return h;
	}

	/// <summary>
	/// Builds a DAD through DadConstruct with -1 as the id argument.
	/// </summary>
	unsafe internal static void DadConstructDefault(GPRConfiguration.DAD* h)
	{
		DadConstruct(h, -1);
	}

	/// <summary>
	/// Writes nothing; the Encoder's step at 0, clockwise byte at 4, enabled byte at 5 and x, y at
	/// 8 and 12 keep whatever memory held.
	/// </summary>
	unsafe internal static GPRConfiguration.Encoder* EncoderConstruct(GPRConfiguration.Encoder* h)
	{
		return h;
	}

	unsafe internal static void EncoderDestroy(GPRConfiguration.Encoder* h)
	{
	}

	unsafe internal static void EncoderSetStep(GPRConfiguration.Encoder* h, float s)
	{
		*(float*)h = s;
	}

	unsafe internal static void EncoderSetPosition(GPRConfiguration.Encoder* h, float x, float y)
	{
		*(float*)((nint)h + 8) = x;
		*(float*)((nint)h + 12) = y;
	}

	unsafe internal static void EncoderSetClockwise(GPRConfiguration.Encoder* h, [MarshalAs(UnmanagedType.U1)] bool clockwise)
	{
		*(bool*)((nint)h + 4) = clockwise;
	}

	unsafe internal static void EncoderSetEnabled(GPRConfiguration.Encoder* h, [MarshalAs(UnmanagedType.U1)] bool enable)
	{
		*(bool*)((nint)h + 5) = enable;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool EncoderIsEnabled(GPRConfiguration.Encoder* h)
	{
		return *(byte*)((nint)h + 5) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool EncoderIsClockwise(GPRConfiguration.Encoder* h)
	{
		// A disabled encoder always reports clockwise whatever byte 4 holds; only when enabled
		// does the stored flag decide, so enabled 0 with clockwise 0 gives true.
		return *(byte*)((nint)h + 5) == 0 || *(byte*)((nint)h + 4) != 0;
	}

	unsafe internal static float EncoderGetStep(GPRConfiguration.Encoder* h)
	{
		return *(float*)h;
	}

	unsafe internal static float EncoderGetX(GPRConfiguration.Encoder* h)
	{
		return *(float*)((nint)h + 8);
	}

	unsafe internal static float EncoderGetY(GPRConfiguration.Encoder* h)
	{
		return *(float*)((nint)h + 12);
	}

	/// <summary>
	/// Clears only the on and valid bytes at 16 and 17; the value at 0 and the position at 4 to 12
	/// are left unset.
	/// </summary>
	unsafe internal static GPRConfiguration.GPS* GpsConstruct(GPRConfiguration.GPS* h)
	{
		*(sbyte*)((nint)h + 16) = 0;
		*(sbyte*)((nint)h + 17) = 0;
		return h;
	}

	unsafe internal static void GpsDestroy(GPRConfiguration.GPS* h)
	{
	}

	unsafe internal static void GpsSetValue(GPRConfiguration.GPS* h, uint t)
	{
		*(int*)h = (int)t;
	}

	unsafe internal static void GpsSetPosition(GPRConfiguration.GPS* h, float x, float y, float z)
	{
		*(float*)((nint)h + 4) = x;
		*(float*)((nint)h + 8) = y;
		*(float*)((nint)h + 12) = z;
	}

	unsafe internal static void GpsSetOn(GPRConfiguration.GPS* h, [MarshalAs(UnmanagedType.U1)] bool on)
	{
		*(bool*)((nint)h + 16) = on;
	}

	unsafe internal static void GpsSetValid(GPRConfiguration.GPS* h, [MarshalAs(UnmanagedType.U1)] bool valid)
	{
		*(bool*)((nint)h + 17) = valid;
	}

	unsafe internal static uint GpsGetValue(GPRConfiguration.GPS* h)
	{
		return (uint)(*(int*)h);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool GpsIsOn(GPRConfiguration.GPS* h)
	{
		return *(byte*)((nint)h + 16) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool GpsIsValid(GPRConfiguration.GPS* h)
	{
		return *(byte*)((nint)h + 17) != 0;
	}

	unsafe internal static float GpsGetX(GPRConfiguration.GPS* h)
	{
		return *(float*)((nint)h + 4);
	}

	unsafe internal static float GpsGetY(GPRConfiguration.GPS* h)
	{
		return *(float*)((nint)h + 8);
	}

	unsafe internal static float GpsGetZ(GPRConfiguration.GPS* h)
	{
		return *(float*)((nint)h + 12);
	}

	/// <summary>
	/// The type is the int at offset 136 of the configuration, cast to the enum without a range
	/// check.
	/// </summary>
	unsafe internal static GPRConfiguration.RadarConfiguration.ConfigurationType ConfigurationGetType(GPRConfiguration.RadarConfiguration* h)
	{
		return (GPRConfiguration.RadarConfiguration.ConfigurationType)(*(int*)((nint)h + 136));
	}

	/// <summary>
	/// The configuration holds its name string at 8, the DAD map at 36, antennas at 52, channels at
	/// 68, arrays at 84, the encoder at 100, the GPS at 116, the type at 136 and the remote control
	/// at 140; each map takes 16 bytes, and ConfigurationIsComplete reads their size words 8 bytes
	/// in.
	/// </summary>
	unsafe internal static std.map_uint_DAD* ConfigurationDads(GPRConfiguration.RadarConfiguration* h)
	{
		return (std.map_uint_DAD*)((nint)h + 36);
	}

	unsafe internal static std.map_uint_Antenna* ConfigurationAntennas(GPRConfiguration.RadarConfiguration* h)
	{
		return (std.map_uint_Antenna*)((nint)h + 52);
	}

	unsafe internal static std.map_uint_Array* ConfigurationArrays(GPRConfiguration.RadarConfiguration* h)
	{
		return (std.map_uint_Array*)((nint)h + 84);
	}

	unsafe internal static std.map_uint_Channel* ConfigurationChannels(GPRConfiguration.RadarConfiguration* h)
	{
		return (std.map_uint_Channel*)((nint)h + 68);
	}

	unsafe internal static GPRConfiguration.Encoder* ConfigurationEncoder(GPRConfiguration.RadarConfiguration* h)
	{
		return (GPRConfiguration.Encoder*)((nint)h + 100);
	}

	unsafe internal static GPRConfiguration.GPS* ConfigurationGps(GPRConfiguration.RadarConfiguration* h)
	{
		return (GPRConfiguration.GPS*)((nint)h + 116);
	}

	unsafe internal static GPRConfiguration.RemoteControl* ConfigurationRemoteControl(GPRConfiguration.RadarConfiguration* h)
	{
		return (GPRConfiguration.RemoteControl*)((nint)h + 140);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool ConfigurationGetFlag(GPRConfiguration.RadarConfiguration* h)
	{
		// Reads the flag byte at offset 149.
		return *(byte*)((nint)h + 149) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool ConfigurationIsCustom(GPRConfiguration.RadarConfiguration* h)
	{
		// Always false for the base configuration; CustomConfigurationIsCustom returns true, so
		// the pair tells the two kinds apart.
		return false;
	}

	unsafe internal static void MapDestroy(std.map_uint_DAD* h)
	{
		// Each MapDestroy overload hands its map to TreeDestroy as the matching tree type.
		TreeDestroy((std._Tree_uint_DAD*)h);
	}

	unsafe internal static void MapDestroy(std.map_uint_Antenna* h)
	{
		TreeDestroy((std._Tree_uint_Antenna*)h);
	}

	unsafe internal static void MapDestroy(std.map_uint_Channel* h)
	{
		TreeDestroy((std._Tree_uint_Channel*)h);
	}

	unsafe internal static void MapDestroy(std.map_uint_Array* h)
	{
		TreeDestroy((std._Tree_uint_Array*)h);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool CustomOverrideA(GPRConfiguration.CustomRadarConfiguration* h)
	{
		// A custom configuration adds a shared pointer at 168 and five override flag bytes at 176
		// to 180 after the base fields; each CustomOverride reader returns whether its byte is
		// nonzero.
		return *(byte*)((nint)h + 176) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool CustomOverrideC(GPRConfiguration.CustomRadarConfiguration* h)
	{
		return *(byte*)((nint)h + 178) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool CustomOverrideD(GPRConfiguration.CustomRadarConfiguration* h)
	{
		return *(byte*)((nint)h + 179) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool CustomIsEncoderStepOverridden(GPRConfiguration.CustomRadarConfiguration* h)
	{
		// Byte 177 is the one CustomSetEncoderStep sets when it writes the step.
		return *(byte*)((nint)h + 177) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool CustomOverrideE(GPRConfiguration.CustomRadarConfiguration* h)
	{
		return *(byte*)((nint)h + 180) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool CustomConfigurationIsCustom(GPRConfiguration.CustomRadarConfiguration* h)
	{
		return true;
	}

	unsafe internal static GPRConfiguration.CustomRadarConfiguration* CustomConfigurationAssign(GPRConfiguration.CustomRadarConfiguration* h, GPRConfiguration.CustomRadarConfiguration* n)
	{
		// Copies the base part first, then the shared pointer through its own assign so reference
		// counts stay right, then the five flag bytes.
		ConfigurationAssign((GPRConfiguration.RadarConfiguration*)h, (GPRConfiguration.RadarConfiguration*)n);
		SharedConfigurationAssign((std.tr1.shared_ptr_RadarConfiguration*)((nint)h + 168), (std.tr1.shared_ptr_RadarConfiguration*)((nint)n + 168));
		*(byte*)((nint)h + 176) = *(byte*)((nint)n + 176);
		*(byte*)((nint)h + 177) = *(byte*)((nint)n + 177);
		*(byte*)((nint)h + 178) = *(byte*)((nint)n + 178);
		*(byte*)((nint)h + 179) = *(byte*)((nint)n + 179);
		*(byte*)((nint)h + 180) = *(byte*)((nint)n + 180);
		return h;
	}

	/// <summary>
	/// Offset 100 is the start of the encoder, whose first field is the step, so this writes the
	/// step directly and sets flag byte 177 to record the override.
	/// </summary>
	unsafe internal static void CustomSetEncoderStep(GPRConfiguration.CustomRadarConfiguration* h, float step)
	{
		*(float*)((nint)h + 100) = step;
		*(sbyte*)((nint)h + 177) = 1;
	}

	unsafe internal static std.basic_string_char* StringMove(std.basic_string_char* h, std.basic_string_char* right)
	{
		// Forwards to StringMoveAssign, which takes over right's heap text and leaves right empty.
		return StringMoveAssign(h, right);
	}

	unsafe internal static std.cu* TreeHeadIterator(std._Tree_uint_DAD* h, std.cu* n)
	{
		*(int*)n = *(int*)((nint)h + 4);
		return n;
	}

	unsafe internal static std.cx* TreeHeadIterator(std._Tree_uint_Channel* h, std.cx* n)
	{
		*(int*)n = *(int*)((nint)h + 4);
		return n;
	}

	unsafe internal static void SharedConfigurationRelease(std.tr1.shared_ptr_RadarConfiguration* h)
	{
		// Drops this pointer's reference through PtrBaseDecref.
		PtrBaseDecref((std.tr1._Ptr_base_RadarConfiguration*)h);
	}

	unsafe internal static GPRConfiguration.RadarConfiguration* SharedConfigurationGet(std.tr1.shared_ptr_RadarConfiguration* h)
	{
		// The first word of the shared pointer is the object address; the reference count is not
		// touched.
		return (GPRConfiguration.RadarConfiguration*)*(int*)h;
	}

	/// <summary>
	/// Self-move does nothing. Otherwise h is emptied, then an inline source is copied byte by
	/// byte, size plus the terminator, so size 5 copies 6 bytes, while a heap source hands its
	/// pointer over and its own pointer word is zeroed. Right is then reset to an empty inline
	/// string, so only h frees the heap block.
	/// </summary>
	unsafe internal static std.basic_string_char* StringMoveAssign(std.basic_string_char* h, std.basic_string_char* right)
	{
		if ((nint)h != (nint)right)
		{
			if (16U <= (uint)(*(int*)((nint)h + 20)))
			{
				delete((void*)*(int*)h);
			}
			*(int*)((nint)h + 20) = 15;
			*(int*)((nint)h + 16) = 0;
			*(sbyte*)h = 0;
			if ((uint)(*(int*)((nint)right + 20)) < 16U)
			{
				memmove((void*)h, (void*)right, (uint)(*(int*)((nint)right + 16) + 1));
			}
			else
			{
				*(int*)h = *(int*)right;
				*(int*)right = 0;
			}
			*(int*)((nint)h + 16) = *(int*)((nint)right + 16);
			*(int*)((nint)h + 20) = *(int*)((nint)right + 20);
			*(int*)((nint)right + 20) = 15;
			*(int*)((nint)right + 16) = 0;
			*(sbyte*)right = 0;
		}
		return h;
	}

	/// <summary>
	/// Each FreeTreeHead overload frees the head block stored at offset 4 of its tree.
	/// </summary>
	unsafe internal static void FreeTreeHead(std.dc* h)
	{
		delete((void*)*(int*)((nint)h + 4));
	}

	unsafe internal static void FreeTreeHead(std.dd* h)
	{
		delete((void*)*(int*)((nint)h + 4));
	}

	unsafe internal static void FreeTreeHead(std.df* h)
	{
		delete((void*)*(int*)((nint)h + 4));
	}

	unsafe internal static void FreeTreeHead(std.dg* h)
	{
		delete((void*)*(int*)((nint)h + 4));
	}

	unsafe internal static std.cm* IteratorInit(std.cm* h)
	{
		IteratorConstruct((std.dv*)h);
		return h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IteratorEquals(std.cm* h, std.cm* right)
	{
		// Equality is a compare of the first words only.
		return *(int*)h == *(int*)right;
	}

	unsafe internal static std.ck* IteratorInit(std.ck* h)
	{
		IteratorConstruct((std.dw*)h);
		return h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IteratorEquals(std.ck* h, std.ck* right)
	{
		return *(int*)h == *(int*)right;
	}

	unsafe internal static std.db._Node** NodeLeft(std.db._Node* node)
	{
		return (std.db._Node**)node;
	}

	unsafe internal static void Deallocate(std.dm* h, std.db._Node* ptr, uint count)
	{
		delete((void*)ptr);
	}

	unsafe internal static std.dn* TreeHeadIterator(std._Tree_uint_Antenna* h, std.dn* n)
	{
		*(int*)n = *(int*)((nint)h + 4);
		return n;
	}

	unsafe internal static void Deallocate(std.dp* h, std.dq._Node* ptr, uint count)
	{
		delete((void*)ptr);
	}

	unsafe internal static std.de._Node** NodeLeft(std.de._Node* node)
	{
		return (std.de._Node**)node;
	}

	unsafe internal static void Deallocate(std.dr* h, std.de._Node* ptr, uint count)
	{
		delete((void*)ptr);
	}

	unsafe internal static std.ds* TreeHeadIterator(std._Tree_uint_Array* h, std.ds* n)
	{
		*(int*)n = *(int*)((nint)h + 4);
		return n;
	}

	unsafe internal static void Deallocate(std.dt* h, std.du._Node* ptr, uint count)
	{
		delete((void*)ptr);
	}

	unsafe internal static std.db._Node** TreeRightmost(std._Tree_uint_DAD* h)
	{
		return (std.db._Node**)(*(int*)((nint)h + 4) + 8);
	}

	unsafe internal static std.db._Node** TreeRoot(std._Tree_uint_DAD* h)
	{
		return (std.db._Node**)(*(int*)((nint)h + 4) + 4);
	}

	/// <summary>
	/// For the DAD tree the color and nil bytes sit at 84 and 85, after the links, the key and the
	/// DAD record.
	/// </summary>
	unsafe internal static sbyte* NodeColor(std.db._Node* node)
	{
		return (sbyte*)((nint)node + 84);
	}

	unsafe internal static sbyte* NodeIsNil(std.db._Node* node)
	{
		return (sbyte*)((nint)node + 85);
	}

	unsafe internal static std.db._Node** NodeParent(std.db._Node* node)
	{
		return (std.db._Node**)((nint)node + 4);
	}

	unsafe internal static std.db._Node** NodeRight(std.db._Node* node)
	{
		return (std.db._Node**)((nint)node + 8);
	}

	/// <summary>
	/// The stored pair starts at offset 12 with the 4-byte key; the record follows at pair offset
	/// 4.
	/// </summary>
	unsafe internal static std.da* NodeValue(std.db._Node* node)
	{
		return (std.da*)((nint)node + 12);
	}

	unsafe internal static std.dq._Node** TreeRightmost(std._Tree_uint_Antenna* h)
	{
		return (std.dq._Node**)(*(int*)((nint)h + 4) + 8);
	}

	unsafe internal static std.dq._Node** TreeRoot(std._Tree_uint_Antenna* h)
	{
		return (std.dq._Node**)(*(int*)((nint)h + 4) + 4);
	}

	/// <summary>
	/// For the Antenna tree the color and nil bytes sit at 112 and 113, after the key and the
	/// 96-byte antenna.
	/// </summary>
	unsafe internal static sbyte* NodeColor(std.dq._Node* node)
	{
		return (sbyte*)((nint)node + 112);
	}

	unsafe internal static sbyte* NodeIsNil(std.dq._Node* node)
	{
		return (sbyte*)((nint)node + 113);
	}

	unsafe internal static std.dq._Node** NodeLeft(std.dq._Node* node)
	{
		return (std.dq._Node**)node;
	}

	unsafe internal static std.dq._Node** NodeParent(std.dq._Node* node)
	{
		return (std.dq._Node**)((nint)node + 4);
	}

	unsafe internal static std.dq._Node** NodeRight(std.dq._Node* node)
	{
		return (std.dq._Node**)((nint)node + 8);
	}

	unsafe internal static std.de._Node** TreeRightmost(std._Tree_uint_Channel* h)
	{
		return (std.de._Node**)(*(int*)((nint)h + 4) + 8);
	}

	unsafe internal static std.de._Node** TreeRoot(std._Tree_uint_Channel* h)
	{
		return (std.de._Node**)(*(int*)((nint)h + 4) + 4);
	}

	/// <summary>
	/// For the Channel tree the color and nil bytes sit at 68 and 69, after the key and the 52-byte
	/// channel.
	/// </summary>
	unsafe internal static sbyte* NodeColor(std.de._Node* node)
	{
		return (sbyte*)((nint)node + 68);
	}

	unsafe internal static sbyte* NodeIsNil(std.de._Node* node)
	{
		return (sbyte*)((nint)node + 69);
	}

	unsafe internal static std.de._Node** NodeParent(std.de._Node* node)
	{
		return (std.de._Node**)((nint)node + 4);
	}

	unsafe internal static std.de._Node** NodeRight(std.de._Node* node)
	{
		return (std.de._Node**)((nint)node + 8);
	}

	unsafe internal static std.du._Node** TreeRightmost(std._Tree_uint_Array* h)
	{
		return (std.du._Node**)(*(int*)((nint)h + 4) + 8);
	}

	unsafe internal static std.du._Node** TreeRoot(std._Tree_uint_Array* h)
	{
		return (std.du._Node**)(*(int*)((nint)h + 4) + 4);
	}

	/// <summary>
	/// For the Array tree the color and nil bytes sit at 72 and 73.
	/// </summary>
	unsafe internal static sbyte* NodeColor(std.du._Node* node)
	{
		return (sbyte*)((nint)node + 72);
	}

	unsafe internal static sbyte* NodeIsNil(std.du._Node* node)
	{
		return (sbyte*)((nint)node + 73);
	}

	unsafe internal static std.du._Node** NodeLeft(std.du._Node* node)
	{
		return (std.du._Node**)node;
	}

	unsafe internal static std.du._Node** NodeParent(std.du._Node* node)
	{
		return (std.du._Node**)((nint)node + 4);
	}

	unsafe internal static std.du._Node** NodeRight(std.du._Node* node)
	{
		return (std.du._Node**)((nint)node + 8);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IteratorEquals(std.cl* h, std.cl* right)
	{
		return *(int*)h == *(int*)right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IteratorNotEquals(std.cl* h, std.cl* right)
	{
		return *(int*)h != *(int*)right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IteratorEquals(std.cn* h, std.cn* right)
	{
		return *(int*)h == *(int*)right;
	}

	/// <summary>
	/// Same walk as the RTX eraser with the nil byte at 85, except each node's DAD, 4 bytes past
	/// the key, is destroyed before the node block is freed so its IP string is released.
	/// </summary>
	unsafe internal static void TreeEraseNodes(std._Tree_uint_DAD* h, std.db._Node* rootNode)
	{
		std.db._Node* node = rootNode;
		if (*(sbyte*)((nint)rootNode + 85) == 0)
		{
			do
			{
				TreeEraseNodes(h, (std.db._Node*)*(int*)((nint)node + 8));
				node = (std.db._Node*)*(int*)node;
				std.da* value = (std.da*)((nint)rootNode + 12);
				DadDestroy((GPRConfiguration.DAD*)((nint)value + 4));
				delete((void*)rootNode);
				rootNode = node;
			}
			while (*(sbyte*)((nint)node + 85) == 0);
		}
	}

	/// <summary>
	/// Same walk with the nil byte at 113; AntennaDestroy runs on each record before its node is
	/// freed, because antennas own a string and two maps.
	/// </summary>
	unsafe internal static void TreeEraseNodes(std._Tree_uint_Antenna* h, std.dq._Node* rootNode)
	{
		std.dq._Node* node = rootNode;
		if (*(sbyte*)((nint)rootNode + 113) == 0)
		{
			do
			{
				TreeEraseNodes(h, (std.dq._Node*)*(int*)((nint)node + 8));
				node = (std.dq._Node*)*(int*)node;
				std.dx* value = (std.dx*)((nint)rootNode + 12);
				AntennaDestroy((GPRConfiguration.Antenna*)((nint)value + 4));
				delete((void*)rootNode);
				rootNode = node;
			}
			while (*(sbyte*)((nint)node + 113) == 0);
		}
	}

	unsafe internal static std.dx* NodeValue(std.dq._Node* node)
	{
		return (std.dx*)((nint)node + 12);
	}

	/// <summary>
	/// Same walk with the nil byte at 69; channels own nothing, so nodes are freed without
	/// destroying their records.
	/// </summary>
	unsafe internal static void TreeEraseNodes(std._Tree_uint_Channel* h, std.de._Node* rootNode)
	{
		std.de._Node* node = rootNode;
		if (*(sbyte*)((nint)rootNode + 69) == 0)
		{
			do
			{
				TreeEraseNodes(h, (std.de._Node*)*(int*)((nint)node + 8));
				node = (std.de._Node*)*(int*)node;
				delete((void*)rootNode);
				rootNode = node;
			}
			while (*(sbyte*)((nint)node + 69) == 0);
		}
	}

	/// <summary>
	/// Same walk with the nil byte at 73; ArrayDestroy runs on each record, which owns a name and a
	/// channel vector.
	/// </summary>
	unsafe internal static void TreeEraseNodes(std._Tree_uint_Array* h, std.du._Node* rootNode)
	{
		std.du._Node* node = rootNode;
		if (*(sbyte*)((nint)rootNode + 73) == 0)
		{
			do
			{
				TreeEraseNodes(h, (std.du._Node*)*(int*)((nint)node + 8));
				node = (std.du._Node*)*(int*)node;
				std.dy* value = (std.dy*)((nint)rootNode + 12);
				ArrayDestroy((GPRConfiguration.Array*)((nint)value + 4));
				delete((void*)rootNode);
				rootNode = node;
			}
			while (*(sbyte*)((nint)node + 73) == 0);
		}
	}

	unsafe internal static std.dy* NodeValue(std.du._Node* node)
	{
		return (std.dy*)((nint)node + 12);
	}

	unsafe internal static std.de._Node* IteratorNode(std.dv* h)
	{
		return (std.de._Node*)*(int*)h;
	}

	unsafe internal static std.db._Node* IteratorNode(std.dw* h)
	{
		return (std.db._Node*)*(int*)h;
	}

	unsafe internal static std.cl* IteratorInit(std.cl* h)
	{
		IteratorConstruct((std.dz*)h);
		return h;
	}

	unsafe internal static std.dq._Node* IteratorNode(std.dz* h)
	{
		return (std.dq._Node*)*(int*)h;
	}

	unsafe internal static std.cn* IteratorInit(std.cn* h)
	{
		IteratorConstruct((std.ea*)h);
		return h;
	}

	unsafe internal static std.du._Node* IteratorNode(std.ea* h)
	{
		return (std.du._Node*)*(int*)h;
	}

	unsafe internal static std.da* AddressOf(std.da* value)
	{
		// Returns its argument unchanged.
		return value;
	}

	unsafe internal static void DestroyAt(std.di* allocator, std.da* dest)
	{
		// Destroys the DAD 4 bytes past the key; the node memory itself is not freed here.
		DadDestroy((GPRConfiguration.DAD*)((nint)dest + 4));
	}

	unsafe internal static std.dx* AddressOf(std.dx* value)
	{
		return value;
	}

	unsafe internal static void DestroyAt(std.dj* allocator, std.dx* dest)
	{
		AntennaDestroy((GPRConfiguration.Antenna*)((nint)dest + 4));
	}

	unsafe internal static std.dy* AddressOf(std.dy* value)
	{
		return value;
	}

	unsafe internal static void DestroyAt(std.dl* allocator, std.dy* dest)
	{
		ArrayDestroy((GPRConfiguration.Array*)((nint)dest + 4));
	}

	/// <summary>
	/// Copies the key word and then copy-constructs the DAD record 4 bytes further on; the
	/// allocator is not used.
	/// </summary>
	unsafe internal static void ConstructAt(std.di* allocator, std.da* dest, std.da* source)
	{
		bool constructed = false;
		try
		{
			if (dest != null)
			{
				*(int*)dest = *(int*)source;
				DadConstruct((GPRConfiguration.DAD*)((nint)dest + 4), (GPRConfiguration.DAD*)((nint)source + 4));
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)dest, (void*)dest);
			}
		}
	}

	unsafe internal static void ConstructAt(std.dj* allocator, std.dx* dest, std.dx* source)
	{
		bool constructed = false;
		try
		{
			if (dest != null)
			{
				*(int*)dest = *(int*)source;
				AntennaConstruct((GPRConfiguration.Antenna*)((nint)dest + 4), (GPRConfiguration.Antenna*)((nint)source + 4));
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)dest, (void*)dest);
			}
		}
	}

	/// <summary>
	/// Same pair construction for channels, copying the key and then the 52-byte record.
	/// </summary>
	unsafe internal static void ConstructAt(std.dk* allocator, std.cz* dest, std.cz* source)
	{
		bool constructed = false;
		try
		{
			if (dest != null)
			{
				*(int*)dest = *(int*)source;
				ChannelConstruct((GPRConfiguration.Channel*)((nint)dest + 4), (GPRConfiguration.Channel*)((nint)source + 4));
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)dest, (void*)dest);
			}
		}
	}

	unsafe internal static void ConstructAt(std.dl* allocator, std.dy* dest, std.dy* source)
	{
		bool constructed = false;
		try
		{
			if (dest != null)
			{
				*(int*)dest = *(int*)source;
				ArrayConstruct((GPRConfiguration.Array*)((nint)dest + 4), (GPRConfiguration.Array*)((nint)source + 4));
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)dest, (void*)dest);
			}
		}
	}

	unsafe internal static void delete(void* ptr, int blockType, sbyte* fileName, int line)
	{
		// The block type, file name and line arguments are ignored and only ptr is released.
		delete(ptr);
	}

	/// <summary>
	/// Compares bytes as unsigned, so 0x80 sorts after 0x7F; returns -1 or 1 at the first
	/// difference and 0 when all count bytes match, including when count is 0.
	/// </summary>
	unsafe internal static int CompareChars(sbyte* first1, sbyte* first2, uint count)
	{
		for (uint i = 0U; i < count; i++)
		{
			byte left = *(byte*)((nint)first1 + (nint)i);
			byte right = *(byte*)((nint)first2 + (nint)i);
			if (left < right)
			{
				return -1;
			}
			if (left > right)
			{
				return 1;
			}
		}
		return 0;
	}

	unsafe internal static void DestroyRangeError(std.range_error* h)
	{
		ExceptionDestroy((std.exception*)h);
	}

	unsafe internal static void RegisterFacet(std.locale.facet* h)
	{
		// Adds the facet to facetList, where ReleaseFacets frees it later.
		PushFacetNode(h);
	}

	unsafe internal static void* GetDeleter(std.tr1._Ref_count_base* h, type_info* n)
	{
		// Returns null whatever type is asked for.
		return null;
	}

	unsafe internal static GPRConfiguration.RadarConfigurationReader* ReaderConstruct(GPRConfiguration.RadarConfigurationReader* h)
	{
		// The reader holds no state, so construction, copy, assignment and destruction do nothing
		// but return or accept the pointer.
		return h;
	}

	[SpecialName]
	unsafe internal static GPRConfiguration.RadarConfigurationReader* ReaderConstruct(GPRConfiguration.RadarConfigurationReader* h, GPRConfiguration.RadarConfigurationReader* n)
	{
		return h;
	}

	unsafe internal static void ReaderDestroy(GPRConfiguration.RadarConfigurationReader* h)
	{
	}

	unsafe internal static GPRConfiguration.RadarConfigurationReader* ReaderAssign(GPRConfiguration.RadarConfigurationReader* h, GPRConfiguration.RadarConfigurationReader* n)
	{
		return h;
	}

	unsafe internal static std.basic_string_char* ExceptionMessage(Poco.Exception* h)
	{
		// The message string of the exception sits at offset 12.
		return (std.basic_string_char*)((nint)h + 12);
	}

	unsafe internal static std.basic_string_char* AttrValue(Poco.XML.Attr* h)
	{
		// The attribute's value string sits at offset 28.
		return (std.basic_string_char*)((nint)h + 28);
	}

	unsafe internal static void RegisterExitHandlerA()
	{
		// Registers DestroyReaderStringA with the process-wide exit list through _atexit_m.
		_atexit_m((delegate*<void>)(&DestroyReaderStringA));
	}

	unsafe internal static void RegisterExitHandlerB()
	{
		_atexit_m((delegate*<void>)(&DestroyReaderStringB));
	}

	unsafe internal static void DestroyStream(std.basic_istringstream_char* h)
	{
		// The stream's base part sits 88 bytes in; it is destroyed first through
		// StringStreamDestroy, then the same address is passed to IosDestroy.
		std.basic_istringstream_char* ios = (std.basic_istringstream_char*)((nint)h + 88);
		StringStreamDestroy(ios);
		IosDestroy((std.ao*)ios);
	}

	unsafe internal static void DestroyStream(std.basic_stringstream_char* h)
	{
		// Same two-step teardown with the base part 96 bytes in.
		std.basic_stringstream_char* ios = (std.basic_stringstream_char*)((nint)h + 96);
		StringStreamDestroy(ios);
		IosDestroy((std.ao*)ios);
	}

	unsafe internal static void StringTidy(std.ev* h)
	{
		// Same body as the basic_string StringTidy: free any heap block and reset to an empty
		// inline string.
		if (16U <= (uint)(*(int*)((nint)h + 20)))
		{
			delete((void*)*(int*)h);
		}
		*(int*)((nint)h + 20) = 15;
		*(int*)((nint)h + 16) = 0;
		*(sbyte*)h = 0;
	}

	unsafe internal static void StringTidy(std.ew* h)
	{
		if (16U <= (uint)(*(int*)((nint)h + 20)))
		{
			delete((void*)*(int*)h);
		}
		*(int*)((nint)h + 20) = 15;
		*(int*)((nint)h + 16) = 0;
		*(sbyte*)h = 0;
	}

	unsafe internal static void DestroyStream(std.basic_ostringstream_char* h)
	{
		// Same two-step teardown with the base part 80 bytes in.
		std.basic_ostringstream_char* ios = (std.basic_ostringstream_char*)((nint)h + 80);
		StringStreamDestroy(ios);
		IosDestroy((std.ao*)ios);
	}

	/// <summary>
	/// The length comes from scanning to the zero byte, so 'text' must be zero-terminated. The
	/// string starts empty before StringAssign appends.
	/// </summary>
	unsafe internal static std.basic_string_char* StringConstruct(std.basic_string_char* h, sbyte* text)
	{
		*(int*)((nint)h + 20) = 15;
		*(int*)((nint)h + 16) = 0;
		*(sbyte*)h = 0;
		sbyte* end = text;
		while (*end != 0)
		{
			end = (sbyte*)((nint)end + 1);
		}
		// The byte count up to, not including, the zero byte; an empty text gives 0 and an empty
		// string.
		int length = (int)((nint)end - (nint)text);
		StringAssign(h, text, (uint)length);
		return h;
	}

	unsafe internal static std.basic_string_char* StringAssign(std.basic_string_char* h, sbyte* text)
	{
		sbyte* end = text;
		while (*end != 0)
		{
			end = (sbyte*)((nint)end + 1);
		}
		// Length is found by scanning for the zero byte, so text must be zero-terminated; the copy
		// is done by the three-argument StringAssign.
		int length = (int)((nint)end - (nint)text);
		return StringAssign(h, text, (uint)length);
	}

	/// <summary>
	/// Picks right's text from its heap pointer or inline buffer by capacity and compares the whole
	/// of h with right's full size; only the sign of the result carries meaning.
	/// </summary>
	unsafe internal static int StringCompare(std.basic_string_char* h, std.basic_string_char* right)
	{
		sbyte* data;
		uint size = (uint)(*(int*)((nint)right + 16));
		if (16U <= (uint)(*(int*)((nint)right + 20)))
		{
			data = (sbyte*)*(int*)right;
		}
		else
		{
			data = (sbyte*)right;
		}
		return StringCompare(h, 0U, (uint)(*(int*)((nint)h + 16)), data, size);
	}

	unsafe internal static uint WideStringFindLastOf(std.basic_string_wchar* h, ushort* chars, uint offset)
	{
		ushort* end = chars;
		while (*(short*)end != 0)
		{
			end = (ushort*)((nint)end + 2);
		}
		// The character count up to the zero terminator, found by halving the byte span.
		uint count = (uint)(int)((nint)end - (nint)chars >> 1);
		return WideStringFindLastOf(h, chars, offset, count);
	}

	/// <summary>
	/// Stores the pointer only; no reference count is changed here.
	/// </summary>
	unsafe internal static Poco.AutoPtr_Node* AutoPtrConstruct(Poco.AutoPtr_Node* h, Poco.XML.Node* ptr)
	{
		*(int*)h = (int)ptr;
		return h;
	}

	/// <summary>
	/// Writes nothing: mid2 is set to first2, and the result is 0 when the low 16 bits of state are
	/// 0 or 1 and 2 otherwise, so state 5 gives 2.
	/// </summary>
	unsafe internal static int CodecvtDoUnshift(std.fa* h, int* state, sbyte* first2, sbyte* last2, sbyte** mid2)
	{
		*(int*)mid2 = (int)first2;
		int result;
		if (1U >= *(ushort*)state)
		{
			result = 0;
		}
		else
		{
			result = 2;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool CodecvtDoAlwaysNoconv(std.fa* h)
	{
		return false;
	}

	unsafe internal static int CodecvtDoMaxLength(std.fa* h)
	{
		// Reports 6 as the largest number of bytes one character can take.
		return 6;
	}

	unsafe internal static int CodecvtDoEncoding(std.fa* h)
	{
		return 0;
	}

	/// <summary>
	/// The C file record's address is kept at offset 84 of the file buffer; with no file open,
	/// locking does nothing.
	/// </summary>
	unsafe internal static void FilebufLock(std.basic_filebuf_char* h)
	{
		uint file = (uint)(*(int*)((nint)h + 84));
		if (file != 0U)
		{
			_lock_file((_iobuf*)file);
		}
	}

	unsafe internal static void FilebufUnlock(std.basic_filebuf_char* h)
	{
		uint file = (uint)(*(int*)((nint)h + 84));
		if (file != 0U)
		{
			_unlock_file((_iobuf*)file);
		}
	}

	/// <summary>
	/// Tries three ways to put meta back, returning meta, or 0 for meta -1, on success and -1 on
	/// failure.
	/// </summary>
	unsafe internal static int FilebufPutback(std.basic_filebuf_char* h, int meta)
	{
		// First choice: there is at least one character before the get pointer in the current
		// area.
		if (StreambufGptr((std.an*)h) != null && (nuint)(nint)StreambufEback((std.an*)h) < (nuint)(nint)StreambufGptr((std.an*)h))
		{
			// The previous byte is read as unsigned, so a byte 0xFF matches meta 255; meta -1
			// matches any byte.
			if (meta == -1 || (byte)(*(sbyte*)((nint)StreambufGptr((std.an*)h) - 1)) == meta)
			{
				StreambufGptrDecrement((std.an*)h);
				int result;
				if (meta == -1)
				{
					result = 0;
				}
				else
				{
					result = meta;
				}
				return result;
			}
		}
		uint file = (uint)(*(int*)((nint)h + 84));
		// Second choice needs an open file and a real character; ungetc is tried only when offset
		// 68 holds no converter.
		if (file != 0U && meta != -1)
		{
			if (*(int*)((nint)h + 68) == 0)
			{
				if (ungetc((byte)meta, (_iobuf*)file) != -1)
				{
					return meta;
				}
			}
			// Last choice: the one-byte putback slot at offset 72, refused when the get pointer is
			// already in it so an earlier putback is not overwritten.
			sbyte* putbackBuffer = (sbyte*)((nint)h + 72);
			if ((nint)StreambufGptr((std.an*)h) != (nint)putbackBuffer)
			{
				*putbackBuffer = (sbyte)meta;
				FilebufSetBack(h);
				return meta;
			}
			return -1;
		}
		return -1;
	}

	/// <summary>
	/// Returns the buffer on success and null when no file is open or setvbuf fails.
	/// </summary>
	unsafe internal static std.an* FilebufSetbuf(std.basic_filebuf_char* h, sbyte* buffer, long count)
	{
		uint file = (uint)(*(int*)((nint)h + 84));
		if (file != 0U)
		{
			int mode;
			if (buffer == null && count == 0L)
			{
				mode = 4;
			}
			else
			{
				mode = 0;
			}
			if (setvbuf((_iobuf*)file, buffer, mode, (uint)count) == 0)
			{
				// After a successful setvbuf the buffer is rebound to the same file as a new file,
				// which sets the flag at offset 80.
				FilebufInit(h, (_iobuf*)*(int*)((nint)h + 84), std.basic_filebuf_char._Initfl._Newfl);
				return (std.an*)h;
			}
		}
		return null;
	}

	/// <summary>
	/// Offset 68 holds the converter only when it actually converts; a no-conversion facet leaves
	/// 0, which FilebufPutback reads as permission to use ungetc.
	/// </summary>
	unsafe internal static void FilebufInitCodecvt(std.basic_filebuf_char* h, std.locale* locale)
	{
		std.codecvt_char* codecvt = UseCodecvtFacet(locale);
		if (CodecvtAlwaysNoconv((std.codecvt_base*)codecvt))
		{
			*(int*)((nint)h + 68) = 0;
		}
		else
		{
			*(int*)((nint)h + 68) = (int)codecvt;
			StreambufInit((std.an*)h);
		}
	}

	/// <summary>
	/// Stores the pointer only; AutoPtrGet returns the same first word.
	/// </summary>
	unsafe internal static Poco.AutoPtr_XMLConfiguration* AutoPtrConstruct(Poco.AutoPtr_XMLConfiguration* h, Poco.Util.XMLConfiguration* ptr)
	{
		*(int*)h = (int)ptr;
		return h;
	}

	unsafe internal static Poco.Util.XMLConfiguration* AutoPtrGet(Poco.AutoPtr_XMLConfiguration* h)
	{
		return (Poco.Util.XMLConfiguration*)*(int*)h;
	}

	unsafe internal static void StringStreamSetString(std.basic_istringstream_char* h, std.basic_string_char* newString)
	{
		// The string buffer sits 16 bytes into the stream; it is tidied first, then refilled from
		// the new string's text and size with the buffer's own mode word at offset 64 passed back
		// in.
		std.basic_stringbuf_char* buffer = (std.basic_stringbuf_char*)((nint)h + 16);
		StringbufTidy(buffer);
		sbyte* data;
		uint size = (uint)(*(int*)((nint)newString + 16));
		if (16U <= (uint)(*(int*)((nint)newString + 20)))
		{
			data = (sbyte*)*(int*)newString;
		}
		else
		{
			data = (sbyte*)newString;
		}
		StringbufInit(buffer, data, size, *(int*)((nint)buffer + 64));
	}

	unsafe internal static void SharedConfigurationRelease(std.tr1.shared_ptr_CustomRadarConfiguration* h)
	{
		// Drops the custom configuration's reference through PtrBaseDecref.
		PtrBaseDecref((std.tr1._Ptr_base_CustomRadarConfiguration*)h);
	}

	unsafe internal static GPRConfiguration.CustomRadarConfiguration* SharedConfigurationGet(std.tr1.shared_ptr_CustomRadarConfiguration* h)
	{
		return (GPRConfiguration.CustomRadarConfiguration*)*(int*)h;
	}

	/// <summary>
	/// Same pattern for 32-byte strings. The index uses a shift by 5, and the copy goes through
	/// ConstructAt with the allocator at offset 12.
	/// </summary>
	unsafe internal static void StringVectorPushBack(std.ff* h, std.ew* value)
	{
		uint last = (uint)(*(int*)((nint)h + 4));
		bool inside = (nuint)(nint)value < last && (uint)(*(int*)h) <= (nuint)(nint)value;
		if (inside)
		{
			// value at first+64 gives index 2, and the source becomes the possibly moved first
			// plus 64.
			uint index = (uint)(int)((nint)value - *(int*)h >> 5);
			if ((int)last == *(int*)((nint)h + 8))
			{
				StringVectorReserveMore(h, 1U);
			}
			ConstructAt((std.fg*)((nint)h + 12), (std.ew*)*(int*)((nint)h + 4), (std.ew*)((int)(index * 32U) + *(int*)h));
			*(int*)((nint)h + 4) = *(int*)((nint)h + 4) + 32;
		}
		else
		{
			if ((int)last == *(int*)((nint)h + 8))
			{
				StringVectorReserveMore(h, 1U);
			}
			ConstructAt((std.fg*)((nint)h + 12), (std.ew*)*(int*)((nint)h + 4), value);
			*(int*)((nint)h + 4) = *(int*)((nint)h + 4) + 32;
		}
	}

	/// <summary>
	/// Each 32-byte string is destroyed through DestroyStrings before the block is freed, since
	/// strings may own heap text.
	/// </summary>
	unsafe internal static void StringVectorTidy(std.ff* h)
	{
		if (*(int*)h != 0)
		{
			OrphanAll((std._Container_base0*)h);
			std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
			DestroyStrings((std.ew*)*(int*)h, (std.ew*)*(int*)((nint)h + 4), (std.fg*)((nint)h + 12), tag);
			delete((void*)*(int*)h);
		}
		*(int*)h = 0;
		*(int*)((nint)h + 4) = 0;
		*(int*)((nint)h + 8) = 0;
	}

	/// <summary>
	/// Same move as StringMoveAssign for wide strings with the inline limit at capacity 8.
	/// </summary>
	unsafe internal static std.basic_string_wchar* WideStringMoveAssign(std.basic_string_wchar* h, std.basic_string_wchar* right)
	{
		if ((nint)h != (nint)right)
		{
			if (8U <= (uint)(*(int*)((nint)h + 20)))
			{
				delete((void*)*(int*)h);
			}
			*(int*)((nint)h + 20) = 7;
			*(int*)((nint)h + 16) = 0;
			*(short*)h = 0;
			if ((uint)(*(int*)((nint)right + 20)) < 8U)
			{
				// The inline copy is size times 2 plus 2 bytes for the terminator, so size 3
				// copies 8 bytes.
				memmove((void*)h, (void*)right, (uint)(*(int*)((nint)right + 16) * 2 + 2));
			}
			else
			{
				*(int*)h = *(int*)right;
				*(int*)right = 0;
			}
			*(int*)((nint)h + 16) = *(int*)((nint)right + 16);
			*(int*)((nint)h + 20) = *(int*)((nint)right + 20);
			*(int*)((nint)right + 20) = 7;
			*(int*)((nint)right + 16) = 0;
			*(short*)right = 0;
		}
		return h;
	}

	/// <summary>
	/// Searches backward for any of the count characters and returns the index of the last match at
	/// or before offset, or uint.MaxValue when count or size is 0 or nothing matches.
	/// </summary>
	unsafe internal static uint WideStringFindLastOf(std.basic_string_wchar* h, ushort* chars, uint offset, uint count)
	{
		if (0U < count)
		{
			uint size = (uint)(*(int*)((nint)h + 16));
			if (0U < size)
			{
				uint start;
				// An offset past the end starts at the last character: in a 4-character string,
				// offset uint.MaxValue starts at index 3.
				if (offset < size)
				{
					start = offset;
				}
				else
				{
					start = size - 1U;
				}
				ushort* data;
				if (8U <= (uint)(*(int*)((nint)h + 20)))
				{
					data = (ushort*)*(int*)h;
				}
				else
				{
					data = (ushort*)h;
				}
				ushort* position = (ushort*)((int)(start * 2U) + (nint)data);
				while (true)
				{
					ushort current = *position;
					for (uint i = 0U; i < count; i++)
					{
						if (*(ushort*)((nint)chars + (nint)(i * 2U)) == current)
						{
							// The index is the byte distance halved, so a match 6 bytes in returns
							// 3.
							return (uint)(int)((nint)position - (nint)data >> 1);
						}
					}
					// The scan stops after checking the first character, the one WideStringData
					// returns, so it never reads before the data.
					if ((nint)position == (nint)WideStringData(h))
					{
						break;
					}
					position = (ushort*)((nint)position - 2);
				}
			}
		}
		return uint.MaxValue;
	}

	/// <summary>
	/// Returns null if there was no file, if FilebufEndWrite fails, or if fclose fails. The state
	/// is reset in every case, so the object can be reused.
	/// </summary>
	unsafe internal static std.basic_filebuf_char* FilebufClose(std.basic_filebuf_char* h)
	{
		std.basic_filebuf_char* result = h;
		// No open file means failure, but the state below is still reset.
		if (*(int*)((nint)h + 84) == 0)
		{
			result = null;
		}
		else
		{
			// Pending output is finished first; its failure is recorded but fclose still runs.
			if (!FilebufEndWrite(h))
			{
				result = null;
			}
			if (fclose((_iobuf*)*(int*)((nint)h + 84)) != 0)
			{
				result = null;
			}
		}
		*(sbyte*)((nint)h + 80) = 0;
		*(sbyte*)((nint)h + 73) = 0;
		StreambufInit((std.an*)h);
		*(int*)((nint)h + 84) = 0;
		*(int*)((nint)h + 76) = filebufInitialState;
		*(int*)((nint)h + 68) = 0;
		return result;
	}

	/// <summary>
	/// The byte at 80 is set only for a new file, the byte at 73 is cleared, the file address goes
	/// to 84, the state word at 76 gets filebufInitialState and the converter slot at 68 is
	/// cleared.
	/// </summary>
	unsafe internal static void FilebufInit(std.basic_filebuf_char* h, _iobuf* file, std.basic_filebuf_char._Initfl which)
	{
		*(sbyte*)((nint)h + 80) = (sbyte)(which == std.basic_filebuf_char._Initfl._Newfl ? 1 : 0);
		*(sbyte*)((nint)h + 73) = 0;
		StreambufInit((std.an*)h);
		if (file != null)
		{
			sbyte** next = (sbyte**)((nint)file + 8);
			int* count = (int*)((nint)file + 4);
			// The get side and the put side are both given addresses inside the file record, the
			// pointer at 8, the pointer at 0 and the count at 4, so the streambuf takes its
			// positions and counts from there.
			StreambufInit((std.an*)h, next, (sbyte**)file, count, next, (sbyte**)file, count);
		}
		*(int*)((nint)h + 84) = (int)file;
		*(int*)((nint)h + 76) = filebufInitialState;
		*(int*)((nint)h + 68) = 0;
	}

	/// <summary>
	/// Leaves the putback slot: if the get area starts at offset 72, the area saved at 60 and 64 is
	/// restored with the current position at its end.
	/// </summary>
	unsafe internal static void FilebufResetBack(std.basic_filebuf_char* h)
	{
		if ((nint)StreambufEback((std.an*)h) == (nint)h + 72)
		{
			int end = *(int*)((nint)h + 64);
			StreambufSetg((std.an*)h, (sbyte*)*(int*)((nint)h + 60), (sbyte*)end, (sbyte*)end);
		}
	}

	/// <summary>
	/// The current area is saved at 60 and 64 only if not already on the slot, so a second putback
	/// keeps the first saved area; the get area then spans the single byte at 72.
	/// </summary>
	unsafe internal static void FilebufSetBack(std.basic_filebuf_char* h)
	{
		sbyte* putbackBuffer = (sbyte*)((nint)h + 72);
		if ((nint)StreambufEback((std.an*)h) != (nint)putbackBuffer)
		{
			*(int*)((nint)h + 60) = (int)StreambufEback((std.an*)h);
			*(int*)((nint)h + 64) = (int)StreambufEgptr((std.an*)h);
		}
		StreambufSetg((std.an*)h, putbackBuffer, putbackBuffer, (sbyte*)((nint)h + 73));
	}

	/// <summary>
	/// Bit 0 of the mode word at offset 64 marks a buffer this object allocated; only then is the
	/// block at the get area's start freed. All pointers, offset 60 and bit 0 are then cleared.
	/// </summary>
	unsafe internal static void StringbufTidy(std.basic_stringbuf_char* h)
	{
		if ((*(int*)((nint)h + 64) & 1) != 0)
		{
			if (StreambufPptr((std.an*)h) != null)
			{
				StreambufEpptr((std.an*)h);
			}
			else
			{
				StreambufEgptr((std.an*)h);
			}
			StreambufEback((std.an*)h);
			delete((void*)StreambufEback((std.an*)h));
		}
		StreambufSetg((std.an*)h, null, null, null);
		StreambufSetp((std.an*)h, null, null);
		*(int*)((nint)h + 60) = 0;
		*(int*)((nint)h + 64) = *(int*)((nint)h + 64) & -2;
	}

	/// <summary>
	/// Writes count copies of ch starting at offset in the active buffer; neither the size nor the
	/// terminator is changed here.
	/// </summary>
	unsafe internal static void WideStringFill(std.basic_string_wchar* h, uint offset, uint count, ushort ch)
	{
		ushort* data;
		if (8U <= (uint)(*(int*)((nint)h + 20)))
		{
			data = (ushort*)*(int*)h;
		}
		else
		{
			data = (ushort*)h;
		}
		if (count == 1U)
		{
			*(ushort*)((int)(offset * 2U) + (nint)data) = ch;
		}
		else
		{
			ushort* position = (ushort*)((int)(offset * 2U) + (nint)data);
			for (uint remaining = count; remaining > 0U; remaining--)
			{
				*position = ch;
				position = (ushort*)((nint)position + 2);
			}
		}
	}

	unsafe internal static void Deallocate(std.fg* h, std.ew* ptr, uint count)
	{
		delete((void*)ptr);
	}

	/// <summary>
	/// True when ptr lies in [data, data + size) of the active buffer; with size 4 and data D, D+3
	/// is inside and D+4 is not; null is never inside.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool StringInside(std.basic_string_char* h, sbyte* ptr)
	{
		if (ptr != null)
		{
			sbyte* data;
			if (16U <= (uint)(*(int*)((nint)h + 20)))
			{
				data = (sbyte*)*(int*)h;
			}
			else
			{
				data = (sbyte*)h;
			}
			if ((nuint)(nint)ptr >= (nuint)(nint)data && (nuint)(*(int*)((nint)h + 16) + (nint)data) > (nuint)(nint)ptr)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same test for wide strings, with the end at data plus size times 2 bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool StringInside(std.basic_string_wchar* h, ushort* ptr)
	{
		if (ptr != null)
		{
			ushort* data;
			if (8U <= (uint)(*(int*)((nint)h + 20)))
			{
				data = (ushort*)*(int*)h;
			}
			else
			{
				data = (ushort*)h;
			}
			if ((nuint)(nint)ptr >= (nuint)(nint)data && (nuint)(*(int*)((nint)h + 16) * 2 + (nint)data) > (nuint)(nint)ptr)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Equal when the full compare of left against right's text returns 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool StringEquals(std.basic_string_char* left, std.basic_string_char* right)
	{
		sbyte* data;
		uint size = (uint)(*(int*)((nint)right + 16));
		if (16U <= (uint)(*(int*)((nint)right + 20)))
		{
			data = (sbyte*)*(int*)right;
		}
		else
		{
			data = (sbyte*)right;
		}
		return StringCompare(left, 0U, (uint)(*(int*)((nint)left + 16)), data, size) == 0;
	}

	/// <summary>
	/// The length of right is found by scanning to its zero byte, so right must be zero-terminated.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool StringNotEquals(std.basic_string_char* left, sbyte* right)
	{
		sbyte* end = right;
		while (*end != 0)
		{
			end = (sbyte*)((nint)end + 1);
		}
		int length = (int)((nint)end - (nint)right);
		return StringCompare(left, 0U, (uint)(*(int*)((nint)left + 16)), right, (uint)length) != 0;
	}

	/// <summary>
	/// Forwards to the int overload of IstreamExtract and returns the stream for chaining.
	/// </summary>
	unsafe internal static std.ah* ReadInt(std.ah* stream, int* value)
	{
		return IstreamExtract(stream, value);
	}

	unsafe internal static std.ah* ReadChar(std.ah* stream, sbyte* ch)
	{
		return IstreamExtract(stream, ch);
	}

	unsafe internal static std.ew* StringVectorUninitializedMove(std.ff* h, std.ew* first, std.ew* last, std.ew* ptr)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return StringUninitializedMove(first, last, ptr, (std.fg*)((nint)h + 12), 0, tag);
	}

	/// <summary>
	/// Acts only when the current size fits the requested capacity and the capacity differs: size
	/// 10 with a request of 5 does nothing. After a successful WideStringGrow the size is restored
	/// and the terminator is rewritten in the active buffer.
	/// </summary>
	unsafe internal static void WideStringReserve(std.basic_string_wchar* h, uint newCapacity)
	{
		uint size = (uint)(*(int*)((nint)h + 16));
		if (size <= newCapacity && *(int*)((nint)h + 20) != (int)newCapacity)
		{
			if (WideStringGrow(h, newCapacity, true))
			{
				*(int*)((nint)h + 16) = (int)size;
				ushort* data;
				if (8U <= (uint)(*(int*)((nint)h + 20)))
				{
					data = (ushort*)*(int*)h;
				}
				else
				{
					data = (ushort*)h;
				}
				*(short*)((int)(size * 2U) + (nint)data) = 0;
			}
		}
	}

	/// <summary>
	/// Destroys each 32-byte string from first to last by freeing heap text and resetting it to
	/// empty inline; the storage itself is not freed.
	/// </summary>
	unsafe internal static void DestroyStrings(std.ew* first, std.ew* last, std.fg* allocator, std._Nonscalar_ptr_iterator_tag tag)
	{
		while ((nint)first != (nint)last)
		{
			if (16U <= (uint)(*(int*)((nint)first + 20)))
			{
				delete((void*)*(int*)first);
			}
			*(int*)((nint)first + 20) = 15;
			*(int*)((nint)first + 16) = 0;
			*(sbyte*)first = 0;
			first = (std.ew*)((nint)first + 32);
		}
	}

	unsafe internal static void DestroyAt(std.fg* allocator, std.ew* dest)
	{
		if (16U <= (uint)(*(int*)((nint)dest + 20)))
		{
			delete((void*)*(int*)dest);
		}
		*(int*)((nint)dest + 20) = 15;
		*(int*)((nint)dest + 16) = 0;
		*(sbyte*)dest = 0;
	}

	/// <summary>
	/// The only owned part of a DAD is the IP string at offset 0, so destroying it is a string
	/// tidy.
	/// </summary>
	unsafe internal static void DadDestroy(GPRConfiguration.DAD* h)
	{
		if (16U <= (uint)(*(int*)((nint)h + 20)))
		{
			delete((void*)*(int*)h);
		}
		*(int*)((nint)h + 20) = 15;
		*(int*)((nint)h + 16) = 0;
		*(sbyte*)h = 0;
	}

	unsafe internal static void DadSetType(GPRConfiguration.DAD* h, int type)
	{
		*(int*)((nint)h + 36) = type;
	}

	unsafe internal static void DadSetIp(GPRConfiguration.DAD* h, std.basic_string_char* ip)
	{
		// The DAD's first 28 bytes are its IP string, so the record pointer is used as the string
		// pointer.
		StringAssign((std.basic_string_char*)h, ip, 0U, uint.MaxValue);
	}

	unsafe internal static void DadSetPort(GPRConfiguration.DAD* h, uint port)
	{
		*(int*)((nint)h + 28) = (int)port;
	}

	unsafe internal static void DadSetFirstKHz(GPRConfiguration.DAD* h, float valueKHz)
	{
		*(float*)((nint)h + 40) = valueKHz;
	}

	unsafe internal static void DadSetSecondKHz(GPRConfiguration.DAD* h, float valueKHz)
	{
		*(float*)((nint)h + 44) = valueKHz;
	}

	unsafe internal static void DadSetFirstDeg(GPRConfiguration.DAD* h, float valueDeg)
	{
		*(float*)((nint)h + 48) = valueDeg;
	}

	unsafe internal static void DadSetSecondDeg(GPRConfiguration.DAD* h, float valueDeg)
	{
		*(float*)((nint)h + 52) = valueDeg;
	}

	unsafe internal static void DadSetNanoseconds(GPRConfiguration.DAD* h, ushort nsec)
	{
		*(ushort*)((nint)h + 56) = nsec;
	}

	unsafe internal static void DadSetMicroseconds(GPRConfiguration.DAD* h, ushort usec)
	{
		*(ushort*)((nint)h + 58) = usec;
	}

	unsafe internal static void DadSetMilliseconds(GPRConfiguration.DAD* h, ushort msec)
	{
		*(ushort*)((nint)h + 60) = msec;
	}

	unsafe internal static void DadSetFlagA(GPRConfiguration.DAD* h, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((nint)h + 62) = value;
	}

	unsafe internal static void DadSetValue(GPRConfiguration.DAD* h, ushort value)
	{
		*(ushort*)((nint)h + 66) = value;
	}

	unsafe internal static void DadSetFlagB(GPRConfiguration.DAD* h, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((nint)h + 63) = value;
	}

	unsafe internal static void DadSetFlagC(GPRConfiguration.DAD* h, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((nint)h + 64) = value;
	}

	unsafe internal static int DadGetId(GPRConfiguration.DAD* h)
	{
		return *(int*)((nint)h + 32);
	}

	unsafe internal static int DadGetType(GPRConfiguration.DAD* h)
	{
		return *(int*)((nint)h + 36);
	}

	unsafe internal static uint DadGetPort(GPRConfiguration.DAD* h)
	{
		return (uint)(*(int*)((nint)h + 28));
	}

	unsafe internal static float DadGetFirstKHz(GPRConfiguration.DAD* h)
	{
		return *(float*)((nint)h + 40);
	}

	unsafe internal static float DadGetSecondKHz(GPRConfiguration.DAD* h)
	{
		return *(float*)((nint)h + 44);
	}

	unsafe internal static float DadGetFirstDeg(GPRConfiguration.DAD* h)
	{
		return *(float*)((nint)h + 48);
	}

	unsafe internal static float DadGetSecondDeg(GPRConfiguration.DAD* h)
	{
		return *(float*)((nint)h + 52);
	}

	unsafe internal static ushort DadGetNanoseconds(GPRConfiguration.DAD* h)
	{
		return *(ushort*)((nint)h + 56);
	}

	unsafe internal static ushort DadGetMicroseconds(GPRConfiguration.DAD* h)
	{
		return *(ushort*)((nint)h + 58);
	}

	unsafe internal static ushort DadGetMilliseconds(GPRConfiguration.DAD* h)
	{
		return *(ushort*)((nint)h + 60);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool DadGetFlagA(GPRConfiguration.DAD* h)
	{
		return *(byte*)((nint)h + 62) != 0;
	}

	unsafe internal static ushort DadGetValue(GPRConfiguration.DAD* h)
	{
		return *(ushort*)((nint)h + 66);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool DadGetFlagB(GPRConfiguration.DAD* h)
	{
		return *(byte*)((nint)h + 63) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool DadGetFlagC(GPRConfiguration.DAD* h)
	{
		return *(byte*)((nint)h + 64) != 0;
	}

	/// <summary>
	/// Divides the float at 40 by the float at 44 in double and truncates toward zero, so 100 and
	/// 30 give 3.
	/// </summary>
	unsafe internal static int DadGetKHzRatio(GPRConfiguration.DAD* h)
	{
		float first = *(float*)((nint)h + 40);
		float second = *(float*)((nint)h + 44);
		return (int)((double)first / (double)second);
	}

	/// <summary>
	/// Type 3 gives 2; every other type gives 1.
	/// </summary>
	unsafe internal static ushort DadGetMultiplier(GPRConfiguration.DAD* h)
	{
		ushort result;
		if (*(int*)((nint)h + 36) != 3)
		{
			result = 1;
		}
		else
		{
			result = 2;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool DadIsTypeThreeWithoutValue(GPRConfiguration.DAD* h)
	{
		// True only when the value at 66 is 0 and the type is 3.
		if (*(ushort*)((nint)h + 66) == 0 && *(int*)((nint)h + 36) == 3)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Here n is the configuration and h is the height output; the doubles at 152 and 160 are
	/// narrowed to float.
	/// </summary>
	unsafe internal static void ConfigurationGetSize(GPRConfiguration.RadarConfiguration* n, float* w, float* h)
	{
		*w = (float)(*(double*)((nint)n + 152));
		*h = (float)(*(double*)((nint)n + 160));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool ConfigurationIsComplete(GPRConfiguration.RadarConfiguration* h)
	{
		// Each check reads a map's size word, 8 bytes into its 16-byte map, and the plain &
		// evaluates all three.
		bool hasDads = *(int*)((nint)h + 44) != 0;
		bool hasChannels = *(int*)((nint)h + 76) != 0;
		bool hasAntennas = *(int*)((nint)h + 60) != 0;
		return hasDads & hasChannels & hasAntennas;
	}

	unsafe internal static std.cz* IteratorValue(std.dv* h)
	{
		// The stored pair starts 12 bytes into the node the iterator holds.
		return (std.cz*)(*(int*)h + 12);
	}

	unsafe internal static std.dx* IteratorValue(std.dz* h)
	{
		return (std.dx*)(*(int*)h + 12);
	}

	unsafe internal static void AntennaVectorDestroy(std.vector_Antenna* h)
	{
		// Tidying destroys the antennas and frees the storage.
		AntennaVectorTidy(h);
	}

	/// <summary>
	/// Same pattern for 96-byte antennas, copied with AntennaConstruct.
	/// </summary>
	unsafe internal static void AntennaVectorPushBack(std.vector_Antenna* h, GPRConfiguration.Antenna* value)
	{
		uint last = (uint)(*(int*)((nint)h + 4));
		bool inside = (nuint)(nint)value < last && (uint)(*(int*)h) <= (nuint)(nint)value;
		if (inside)
		{
			// value at first+192 gives index 2, and the source becomes the possibly moved first
			// plus 192.
			nint index = ((nint)value - *(int*)h) / 96;
			if ((int)last == *(int*)((nint)h + 8))
			{
				AntennaVectorReserveMore(h, 1U);
			}
			GPRConfiguration.Antenna* source = (GPRConfiguration.Antenna*)(index * 96 + *(int*)h);
			GPRConfiguration.Antenna* dest = (GPRConfiguration.Antenna*)*(int*)((nint)h + 4);
			bool constructed = false;
			try
			{
				if (dest != null)
				{
					AntennaConstruct(dest, source);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete((void*)dest, (void*)dest);
				}
			}
			*(int*)((nint)h + 4) = *(int*)((nint)h + 4) + 96;
		}
		else
		{
			if ((int)last == *(int*)((nint)h + 8))
			{
				AntennaVectorReserveMore(h, 1U);
			}
			GPRConfiguration.Antenna* dest = (GPRConfiguration.Antenna*)*(int*)((nint)h + 4);
			bool constructed = false;
			try
			{
				if (dest != null)
				{
					AntennaConstruct(dest, value);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete((void*)dest, (void*)dest);
				}
			}
			*(int*)((nint)h + 4) = *(int*)((nint)h + 4) + 96;
		}
	}

	unsafe internal static void PairDestroy(std.ge* h)
	{
		// Destroys the DAD that follows the 4-byte key; the key needs no cleanup.
		DadDestroy((GPRConfiguration.DAD*)((nint)h + 4));
	}

	unsafe internal static void PairDestroy(std.gf* h)
	{
		AntennaDestroy((GPRConfiguration.Antenna*)((nint)h + 4));
	}

	unsafe internal static void PairDestroy(std.gh* h)
	{
		ArrayDestroy((GPRConfiguration.Array*)((nint)h + 4));
	}

	unsafe internal static uint* NodeKey(std.db._Node* node)
	{
		return (uint*)((nint)node + 12);
	}

	unsafe internal static uint* NodeKey(std.dq._Node* node)
	{
		return (uint*)((nint)node + 12);
	}

	unsafe internal static uint* NodeKey(std.de._Node* node)
	{
		return (uint*)((nint)node + 12);
	}

	unsafe internal static uint* NodeKey(std.du._Node* node)
	{
		return (uint*)((nint)node + 12);
	}

	/// <summary>
	/// Each 96-byte antenna is destroyed before the block is freed, because antennas own strings
	/// and maps.
	/// </summary>
	unsafe internal static void AntennaVectorTidy(std.vector_Antenna* h)
	{
		if (*(int*)h != 0)
		{
			OrphanAll((std._Container_base0*)h);
			GPRConfiguration.Antenna* last = (GPRConfiguration.Antenna*)*(int*)((nint)h + 4);
			for (GPRConfiguration.Antenna* item = (GPRConfiguration.Antenna*)*(int*)h; (nint)item != (nint)last; item = (GPRConfiguration.Antenna*)((nint)item + 96))
			{
				AntennaDestroy(item);
			}
			delete((void*)*(int*)h);
		}
		*(int*)h = 0;
		*(int*)((nint)h + 4) = 0;
		*(int*)((nint)h + 8) = 0;
	}

	unsafe internal static void Deallocate(std.gi* h, GPRConfiguration.Antenna* ptr, uint count)
	{
		delete((void*)ptr);
	}

	unsafe internal static uint* PairKey(std.da* value)
	{
		return (uint*)value;
	}

	unsafe internal static uint* PairKey(std.dx* value)
	{
		return (uint*)value;
	}

	unsafe internal static uint* PairKey(std.cz* value)
	{
		return (uint*)value;
	}

	unsafe internal static uint* PairKey(std.dy* value)
	{
		return (uint*)value;
	}

	/// <summary>
	/// Copy-constructs an antenna in raw storage; the allocator argument is unused.
	/// </summary>
	unsafe internal static void ConstructAt(std.gi* allocator, GPRConfiguration.Antenna* dest, GPRConfiguration.Antenna* source)
	{
		bool constructed = false;
		try
		{
			if (dest != null)
			{
				AntennaConstruct(dest, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)dest, (void*)dest);
			}
		}
	}

	unsafe internal static GPRConfiguration.Antenna* AntennaVectorUninitializedMove(std.vector_Antenna* h, GPRConfiguration.Antenna* first, GPRConfiguration.Antenna* last, GPRConfiguration.Antenna* ptr)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return AntennaUninitializedMove(first, last, ptr, (std.gi*)((nint)h + 12), 0, tag);
	}

	unsafe internal static std.ck* IteratorInitAlt(std.ck* h)
	{
		IteratorConstruct((std.dw*)h);
		return h;
	}

	unsafe internal static std.cm* IteratorInitAlt(std.cm* h)
	{
		IteratorConstruct((std.dv*)h);
		return h;
	}

	unsafe internal static std.cn* IteratorInitAlt(std.cn* h)
	{
		IteratorConstruct((std.ea*)h);
		return h;
	}

	unsafe internal static std.cl* IteratorInitAlt(std.cl* h)
	{
		IteratorConstruct((std.dz*)h);
		return h;
	}

	/// <summary>
	/// Builds a pair from this source type by copying the key and then copy-constructing the DAD 4
	/// bytes on.
	/// </summary>
	unsafe internal static void ConstructAt(std.di* allocator, std.da* dest, std.ge* source)
	{
		bool constructed = false;
		try
		{
			if (dest != null)
			{
				*(int*)dest = *(int*)source;
				DadConstruct((GPRConfiguration.DAD*)((nint)dest + 4), (GPRConfiguration.DAD*)((nint)source + 4));
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)dest, (void*)dest);
			}
		}
	}

	unsafe internal static void ConstructAt(std.dj* allocator, std.dx* dest, std.gf* source)
	{
		bool constructed = false;
		try
		{
			if (dest != null)
			{
				*(int*)dest = *(int*)source;
				AntennaConstruct((GPRConfiguration.Antenna*)((nint)dest + 4), (GPRConfiguration.Antenna*)((nint)source + 4));
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)dest, (void*)dest);
			}
		}
	}

	unsafe internal static void ConstructAt(std.dk* allocator, std.cz* dest, std.gg* source)
	{
		bool constructed = false;
		try
		{
			if (dest != null)
			{
				*(int*)dest = *(int*)source;
				ChannelConstruct((GPRConfiguration.Channel*)((nint)dest + 4), (GPRConfiguration.Channel*)((nint)source + 4));
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)dest, (void*)dest);
			}
		}
	}

	unsafe internal static void ConstructAt(std.dl* allocator, std.dy* dest, std.gh* source)
	{
		bool constructed = false;
		try
		{
			if (dest != null)
			{
				*(int*)dest = *(int*)source;
				ArrayConstruct((GPRConfiguration.Array*)((nint)dest + 4), (GPRConfiguration.Array*)((nint)source + 4));
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)dest, (void*)dest);
			}
		}
	}

	/// <summary>
	/// Stores only the configuration pointer; the editor does not own the configuration and every
	/// Editor function works through this first word.
	/// </summary>
	unsafe internal static GPRConfiguration.RadarConfigurationEditor* EditorConstruct(GPRConfiguration.RadarConfigurationEditor* h, GPRConfiguration.RadarConfiguration* cfg)
	{
		*(int*)h = (int)cfg;
		return h;
	}

	/// <summary>
	/// Each Editor accessor adds the same offset the Configuration accessor uses to the stored
	/// pointer, so both reach the same map or record.
	/// </summary>
	unsafe internal static std.map_uint_DAD* EditorDads(GPRConfiguration.RadarConfigurationEditor* h)
	{
		return (std.map_uint_DAD*)(*(int*)h + 36);
	}

	unsafe internal static std.map_uint_Antenna* EditorAntennas(GPRConfiguration.RadarConfigurationEditor* h)
	{
		return (std.map_uint_Antenna*)(*(int*)h + 52);
	}

	unsafe internal static std.map_uint_Array* EditorArrays(GPRConfiguration.RadarConfigurationEditor* h)
	{
		return (std.map_uint_Array*)(*(int*)h + 84);
	}

	unsafe internal static std.map_uint_Channel* EditorChannels(GPRConfiguration.RadarConfigurationEditor* h)
	{
		return (std.map_uint_Channel*)(*(int*)h + 68);
	}

	unsafe internal static GPRConfiguration.Encoder* EditorEncoder(GPRConfiguration.RadarConfigurationEditor* h)
	{
		return (GPRConfiguration.Encoder*)(*(int*)h + 100);
	}

	unsafe internal static GPRConfiguration.GPS* EditorGps(GPRConfiguration.RadarConfigurationEditor* h)
	{
		return (GPRConfiguration.GPS*)(*(int*)h + 116);
	}

	unsafe internal static GPRConfiguration.RemoteControl* EditorRemoteControl(GPRConfiguration.RadarConfigurationEditor* h)
	{
		return (GPRConfiguration.RemoteControl*)(*(int*)h + 140);
	}

	unsafe internal static void EditorSetName(GPRConfiguration.RadarConfigurationEditor* h, std.basic_string_char* name)
	{
		// The configuration's name string sits at offset 8.
		StringAssign((std.basic_string_char*)(*(int*)h + 8), name, 0U, uint.MaxValue);
	}

	unsafe internal static void EditorAddDad(GPRConfiguration.RadarConfigurationEditor* h, GPRConfiguration.DAD* dad)
	{
		ConfigurationAddDad((GPRConfiguration.RadarConfiguration*)*(int*)h, dad);
	}

	unsafe internal static void EditorAddAntenna(GPRConfiguration.RadarConfigurationEditor* h, GPRConfiguration.Antenna* antenna)
	{
		ConfigurationAddAntenna((GPRConfiguration.RadarConfiguration*)*(int*)h, antenna);
	}

	unsafe internal static void EditorAddChannel(GPRConfiguration.RadarConfigurationEditor* h, GPRConfiguration.Channel* channel)
	{
		ConfigurationAddChannel((GPRConfiguration.RadarConfiguration*)*(int*)h, channel);
	}

	unsafe internal static void EditorSetEncoder(GPRConfiguration.RadarConfigurationEditor* h, GPRConfiguration.Encoder* encoder)
	{
		ConfigurationSetEncoder((GPRConfiguration.RadarConfiguration*)*(int*)h, encoder);
	}

	unsafe internal static void EditorSetGps(GPRConfiguration.RadarConfigurationEditor* h, GPRConfiguration.GPS* gps)
	{
		ConfigurationSetGps((GPRConfiguration.RadarConfiguration*)*(int*)h, gps);
	}

	/// <summary>
	/// Looks up the id in the DAD tree, using nil offset 85; if found, the node is unlinked, its
	/// DAD destroyed and the node freed. A missing id changes nothing.
	/// </summary>
	unsafe internal static void EditorRemoveDad(GPRConfiguration.RadarConfigurationEditor* h, uint dadID)
	{
		std.db._Node* node = (std.db._Node*)TreeFind(EditorDads(h), dadID, 85);
		if (node != null)
		{
			TreeUnlink(EditorDads(h), node, 85);
			DestroyAt((std.di*)null, NodeValue(node));
			Deallocate((std.dm*)null, node, 1U);
		}
	}

	/// <summary>
	/// Same removal with nil offset 69; channels own nothing, so the record is not destroyed before
	/// the node is freed.
	/// </summary>
	unsafe internal static void EditorRemoveChannel(GPRConfiguration.RadarConfigurationEditor* h, uint channelID)
	{
		std.de._Node* node = (std.de._Node*)TreeFind(EditorChannels(h), channelID, 69);
		if (node != null)
		{
			TreeUnlink(EditorChannels(h), node, 69);
			Deallocate((std.dr*)null, node, 1U);
		}
	}

	/// <summary>
	/// Same removal with nil offset 113, destroying the antenna's strings and maps before freeing
	/// the node.
	/// </summary>
	unsafe internal static void EditorRemoveAntenna(GPRConfiguration.RadarConfigurationEditor* h, uint antennaID)
	{
		std.dq._Node* node = (std.dq._Node*)TreeFind(EditorAntennas(h), antennaID, 113);
		if (node != null)
		{
			TreeUnlink(EditorAntennas(h), node, 113);
			DestroyAt((std.dj*)null, NodeValue(node));
			Deallocate((std.dp*)null, node, 1U);
		}
	}

	unsafe internal static void EditorUnusedA(GPRConfiguration.RadarConfigurationEditor* h)
	{
	}

	unsafe internal static void EditorUnusedB(GPRConfiguration.RadarConfigurationEditor* h)
	{
	}

	/// <summary>
	/// The writer holds no state, so construction, copy, assignment and destruction do nothing.
	/// </summary>
	unsafe internal static GPRConfiguration.RadarConfigurationWriter* WriterConstruct(GPRConfiguration.RadarConfigurationWriter* h)
	{
		return h;
	}

	[SpecialName]
	unsafe internal static GPRConfiguration.RadarConfigurationWriter* WriterConstruct(GPRConfiguration.RadarConfigurationWriter* h, GPRConfiguration.RadarConfigurationWriter* n)
	{
		return h;
	}

	unsafe internal static void WriterDestroy(GPRConfiguration.RadarConfigurationWriter* h)
	{
	}

	unsafe internal static GPRConfiguration.RadarConfigurationWriter* WriterAssign(GPRConfiguration.RadarConfigurationWriter* h, GPRConfiguration.RadarConfigurationWriter* n)
	{
		return h;
	}

	unsafe internal static void RegisterExitHandlerC()
	{
		// Registers DestroyNameChangeList with the process-wide exit list through _atexit_m.
		_atexit_m((delegate*<void>)(&DestroyNameChangeList));
	}

	unsafe internal static void NameChangeListDestroy(std.map_string_Antenna* h)
	{
		TreeDestroy((std._Tree_string_Antenna*)h);
	}

	unsafe internal static GPRConfiguration.RadarConfiguration* SharedConfigurationPointer(std.tr1.shared_ptr_RadarConfiguration* h)
	{
		return (GPRConfiguration.RadarConfiguration*)*(int*)h;
	}

	unsafe internal static Poco.AutoPtr_Document* AutoPtrConstruct(Poco.AutoPtr_Document* h, Poco.XML.Document* ptr)
	{
		*(int*)h = (int)ptr;
		return h;
	}

	unsafe internal static Poco.XML.Document* AutoPtrGet(Poco.AutoPtr_Document* h)
	{
		return (Poco.XML.Document*)*(int*)h;
	}

	unsafe internal static Poco.AutoPtr_Element* AutoPtrConstruct(Poco.AutoPtr_Element* h, Poco.XML.Element* ptr)
	{
		*(int*)h = (int)ptr;
		return h;
	}

	unsafe internal static Poco.XML.Element* AutoPtrGet(Poco.AutoPtr_Element* h)
	{
		return (Poco.XML.Element*)*(int*)h;
	}

	unsafe internal static std.gu* TreeHeadIterator(std._Tree_string_Antenna* h, std.gu* n)
	{
		*(int*)n = *(int*)((nint)h + 4);
		return n;
	}

	unsafe internal static void FreeTreeHead(std.gx* h)
	{
		delete((void*)*(int*)((nint)h + 4));
	}

	/// <summary>
	/// In this tree the key is a string at offset 12, and the color and nil bytes sit at 136 and
	/// 137.
	/// </summary>
	unsafe internal static std.basic_string_char* NodeString(std.gy._Node* node)
	{
		return (std.basic_string_char*)((nint)node + 12);
	}

	/// <summary>
	/// True when the compare of left against right's active text is negative.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool StringLess(std.go* h, std.basic_string_char* left, std.basic_string_char* right)
	{
		sbyte* data;
		uint size = (uint)(*(int*)((nint)right + 16));
		if (16U <= (uint)(*(int*)((nint)right + 20)))
		{
			data = (sbyte*)*(int*)right;
		}
		else
		{
			data = (sbyte*)right;
		}
		return StringCompare(left, 0U, (uint)(*(int*)((nint)left + 16)), data, size) < 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IteratorEquals(std.gn* h, std.gn* right)
	{
		return *(int*)h == *(int*)right;
	}

	unsafe internal static std.gy._Node* IteratorNode(std.ha* h)
	{
		return (std.gy._Node*)*(int*)h;
	}

	unsafe internal static std.gz* NodeValue(std.gy._Node* node)
	{
		return (std.gz*)((nint)node + 12);
	}

	unsafe internal static void Deallocate(std.hb* h, std.gy._Node* ptr, uint count)
	{
		delete((void*)ptr);
	}

	unsafe internal static std.gy._Node** TreeRoot(std._Tree_string_Antenna* h)
	{
		return (std.gy._Node**)(*(int*)((nint)h + 4) + 4);
	}

	unsafe internal static sbyte* NodeColor(std.gy._Node* node)
	{
		return (sbyte*)((nint)node + 136);
	}

	unsafe internal static sbyte* NodeIsNil(std.gy._Node* node)
	{
		return (sbyte*)((nint)node + 137);
	}

	unsafe internal static std.gy._Node** NodeLeft(std.gy._Node* node)
	{
		return (std.gy._Node**)node;
	}

	unsafe internal static std.gy._Node** NodeParent(std.gy._Node* node)
	{
		return (std.gy._Node**)((nint)node + 4);
	}

	unsafe internal static std.gy._Node** NodeRight(std.gy._Node* node)
	{
		return (std.gy._Node**)((nint)node + 8);
	}

	unsafe internal static std.gn* IteratorInit(std.gn* h)
	{
		IteratorConstruct((std.ha*)h);
		return h;
	}

	unsafe internal static std.basic_string_char* ValueString(std.gz* value)
	{
		return (std.basic_string_char*)value;
	}

	unsafe internal static std.gz* AddressOf(std.gz* value)
	{
		return value;
	}

	unsafe internal static std.gn* IteratorInitAlt(std.gn* h)
	{
		IteratorConstruct((std.ha*)h);
		return h;
	}

	unsafe internal static void ConstructAt(std.gw* allocator, std.gz* dest, std.gv* source)
	{
		bool constructed = false;
		try
		{
			if (dest != null)
			{
				// Constructs the stored pair from the source through NameChangePairConstruct, with
				// the same null check and finally handling as the other ConstructAt helpers.
				NameChangePairConstruct(dest, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)dest, (void*)dest);
			}
		}
	}

	/// <summary>
	/// Passes 1 to OfstreamConstruct when setting up the writer.
	/// </summary>
	unsafe internal static GPRConfiguration.DOMWriter* DomWriterConstruct(GPRConfiguration.DOMWriter* h)
	{
		OfstreamConstruct((std.basic_ofstream_char*)h, 1);
		return h;
	}

	/// <summary>
	/// Writes nothing for this node kind; the same holds for the entity, CDATA, processing
	/// instruction and comment overloads below.
	/// </summary>
	unsafe internal static void DomWriterWrite(GPRConfiguration.DOMWriter* h, Poco.XML.Text* node)
	{
	}

	unsafe internal static void DomWriterWrite(GPRConfiguration.DOMWriter* h, Poco.XML.Entity* node)
	{
	}

	unsafe internal static void DomWriterWrite(GPRConfiguration.DOMWriter* h, Poco.XML.CDATASection* node)
	{
	}

	unsafe internal static void DomWriterWrite(GPRConfiguration.DOMWriter* h, Poco.XML.ProcessingInstruction* node)
	{
	}

	unsafe internal static void DomWriterWrite(GPRConfiguration.DOMWriter* h, Poco.XML.Comment* node)
	{
	}

	/// <summary>
	/// Passes 2 and 64 to OfstreamOpen before writing the node.
	/// </summary>
	unsafe internal static void DomWriterWriteNode(GPRConfiguration.DOMWriter* h, std.basic_string_wchar* str, Poco.XML.Node* node)
	{
		OfstreamOpen((std.basic_ofstream_char*)h, str, 2, 64);
		DomWriterWrite(h, node);
	}

	/// <summary>
	/// True when the DllMain reason was never recorded, marked by uint.MaxValue, or when a vcclrit
	/// reason is recorded; otherwise true unless the reason is 0 or 1, the process detach and
	/// attach values.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsModuleInitSafe()
	{
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		return __native_dllmain_reason != 1U && __native_dllmain_reason != 0U;
	}

	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		// Wraps both exceptions, the one that stopped loading and the one raised while cleaning
		// up.
		throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		// Adds the handler to the module uninitializer; RegisterUnloadEvents uses it to hook
		// DomainUnload.
		CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	[SecuritySafeCritical]
	unsafe internal static Guid ToGuid(_GUID* guid)
	{
		// Reads the 4-byte first part at offset 0, the two 2-byte parts at 4 and 6 and the last 8
		// single bytes at 8 to 15, in memory order.
		return new Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
	}

	[SecuritySafeCritical]
	unsafe internal static int KeepAliveCallback(void* cookie)
	{
		// Keeps a boxed int alive and always returns 0; the cookie is unused.
		GC.KeepAlive((object)int.MaxValue);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanUninitialize()
	{
		// True when per-process initialisers exist and have not run, or when native initialisers
		// exist, have not run and native startup is still uninitialized.
		return (HasPerProcessInitializers() && !initializedPerProcess) || (HasNativeInitializers() && !initializedNative && __native_startup_state == __enative_startup_state.__uninitialized);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ReadDomainFlag()
	{
		return initializedPerAppDomain;
	}

	internal static void ResetInitialized()
	{
		initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		uninitialized = 0;
	}

	internal static void ResetInitFlag()
	{
		initFlag = false;
	}

	internal static void ResetProgressStateC()
	{
		progressStateC = CrtImplementationDetails.Progress.State.Uninitialized;
	}

	internal static void ResetProgressStateB()
	{
		progressStateB = CrtImplementationDetails.Progress.State.Uninitialized;
	}

	internal static void ResetProgressStateD()
	{
		progressStateD = CrtImplementationDetails.Progress.State.Uninitialized;
	}

	internal static void ResetProgressStateA()
	{
		progressStateA = CrtImplementationDetails.Progress.State.Uninitialized;
	}

	[SecurityCritical]
	unsafe internal static void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* h)
	{
		// The message is stored before the work so that, if DefaultDomainInitialize throws, a
		// handler that reads it back through HandleGetMessage, as InitializeLanguageSupport does,
		// reports this stage.
		HandleSetMessage((gcroot*)h, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		DefaultDomainInitialize();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	unsafe internal static void RegisterUnloadEvents(CrtImplementationDetails.LanguageSupport* h)
	{
		// Same pattern: the message names this stage before DomainUnload is registered.
		HandleSetMessage((gcroot*)h, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(new EventHandler(DomainUnload));
	}

	[SecurityCritical]
	internal static void RunAppExitCallbacks()
	{
		// Runs the per-domain exit callbacks through _app_exit_callback.
		_app_exit_callback();
	}

	/// <summary>
	/// Native exit, _cexit, runs only when initializedNativeFromCctor is set, and that flag is
	/// cleared so it cannot run twice.
	/// </summary>
	[SecurityCritical]
	unsafe internal static int ExitCallback(void* cookie)
	{
		// Per-process exit callbacks run first, then the per-process flag is cleared.
		_exit_callback();
		initializedPerProcess = false;
		if (initializedNativeFromCctor)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			initializedNativeFromCctor = false;
		}
		initializedNative = false;
		return 0;
	}

	[SecurityCritical]
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		// Runs only once per module, through the exchange on 'uninitialized', and only after
		// initialisation. DefaultDomainUninitialize, the native end, runs only for the last domain.
		if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
		{
			bool lastDomain = Interlocked.Decrement(ref appDomainCount) == 0;
			RunAppExitCallbacks();
			if (lastDomain)
			{
				DefaultDomainUninitialize();
			}
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	unsafe internal static void Cleanup(CrtImplementationDetails.LanguageSupport* h, Exception innerException)
	{
		try
		{
			// Undoes the increment that InitializeLanguageSupport made; only the domain that
			// brings the count to 0 runs DefaultDomainUninitialize.
			bool lastDomain = Interlocked.Decrement(ref appDomainCount) == 0;
			RunAppExitCallbacks();
			if (lastDomain)
			{
				DefaultDomainUninitialize();
			}
		}
		catch (Exception nestedException)
		{
			// Any failure during cleanup is thrown again together with the exception that started
			// it.
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	[SecurityCritical]
	unsafe internal static CrtImplementationDetails.LanguageSupport* LanguageSupportConstruct(CrtImplementationDetails.LanguageSupport* h)
	{
		// The support object's first word is a GCHandle that carries the current failure message.
		HandleConstruct((gcroot*)h);
		return h;
	}

	[SecurityCritical]
	unsafe internal static void LanguageSupportDestroy(CrtImplementationDetails.LanguageSupport* h)
	{
		HandleFree((gcroot*)h);
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	unsafe internal static void InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* h)
	{
		// Records whether the domain count was raised so Cleanup runs only when there is an
		// increment to undo.
		bool counted = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			HandleSetMessage((gcroot*)h, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// The increment and the flag are set inside a finally block of a constrained
				// region, so they cannot be separated by an asynchronous exception.
				Interlocked.Increment(ref appDomainCount);
				counted = true;
			}
			InitializeModule(h);
		}
		catch (Exception ex)
		{
			if (counted)
			{
				Cleanup(h, ex);
			}
			// The message read back is the last one any stage stored, so the load error names the
			// stage that failed.
			ThrowModuleLoadException(HandleGetMessage((gcroot*)h), ex);
		}
		catch
		{
			if (counted)
			{
				Cleanup(h, null);
			}
			ThrowModuleLoadException(HandleGetMessage((gcroot*)h), null);
		}
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	unsafe internal static gcroot* HandleConstruct(gcroot* h)
	{
		// Allocates a normal GCHandle with a null target and stores it as a 32-bit word;
		// HandleSetMessage later changes the target.
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)h = (int)value.ToPointer();
		return h;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	unsafe internal static void HandleFree(gcroot* h)
	{
		// Frees the handle and zeroes the word so the support object holds no stale handle.
		GCHandle handle = (GCHandle)new IntPtr(*(int*)h);
		handle.Free();
		*(int*)h = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	unsafe internal static gcroot* HandleSetMessage(gcroot* h, string t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)h);
		handle.Target = t;
		return h;
	}

	[SecuritySafeCritical]
	unsafe internal static string HandleGetMessage(gcroot* h)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)h);
		return (string)handle.Target;
	}

	unsafe internal static void ReleaseFacets()
	{
		// locked becomes true only after LockitEnter returns, so the finally block leaves only a
		// lock that was taken.
		bool locked = false;
		int lockId = 0;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				LockitEnter(lockId);
				locked = true;
			}
			// Pops nodes from the head and frees each one with bit 0 set, so both the node and its
			// memory are released and facetList ends null.
			while (facetList != null)
			{
				std._Fac_node* node = facetList;
				facetList = (std._Fac_node*)*(int*)facetList;
				DeleteFacetNode(node, 1U);
			}
		}
		finally
		{
			if (locked)
			{
				LockitLeave(lockId);
			}
		}
	}

	/// <summary>
	/// Bit 0 of n decides whether the node memory is freed after FacetNodeDestroy runs.
	/// </summary>
	unsafe internal static void* DeleteFacetNode(std._Fac_node* h, uint n)
	{
		FacetNodeDestroy(h);
		if ((n & 1U) != 0U)
		{
			delete((void*)h);
		}
		// The returned pointer is h itself, which no longer points to live memory when bit 0 was
		// set.
		return (void*)h;
	}

	unsafe internal static void RegisterFacetCleanup()
	{
		// Registers CleanupFacets with the per-domain exit list.
		_atexit_m_appdomain((delegate*<void>)(&CleanupFacets));
	}

	internal static void CleanupFacets()
	{
		ReleaseFacets();
	}

	/// <summary>
	/// Pushes a new 8-byte node holding the next link and the facet onto facetList. If
	/// allocation gives null, the head becomes null and the rest of the list is dropped from it.
	/// </summary>
	unsafe internal static void PushFacetNode(std.locale.facet* h)
	{
		std._Fac_node* node = (std._Fac_node*)@new(8U);
		bool done = false;
		std._Fac_node* result;
		try
		{
			if (node != null)
			{
				*(int*)node = (int)facetList;
				*(int*)((nint)node + 4) = (int)h;
				result = node;
			}
			else
			{
				result = null;
			}
			done = true;
		}
		finally
		{
			if (!done)
			{
				delete((void*)node);
			}
		}
		facetList = result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	unsafe internal static ValueType GetLockHandle()
	{
		// Returns the lock's GCHandle boxed, or null when no lock object exists.
		if (lockHandle != null)
		{
			IntPtr ptr = new IntPtr(lockHandle);
			return (ValueType)GCHandle.FromIntPtr(ptr);
		}
		return null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	unsafe internal static void SetLockObject(object value)
	{
		// The handle is cleared before StoreLockHandle so an earlier handle value is not kept.
		lockHandle = null;
		StoreLockHandle(value);
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool LockExists()
	{
		// True when GetLockObject returns an object.
		return GetLockObject() != null;
	}

	/// <summary>
	/// The lock object is created on first use, and a counter tracks the users. RemoveLockReference
	/// calls FreeLockHandle when the count reaches 0.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddLockReference()
	{
		if (!LockExists())
		{
			SetLockObject(new object());
			lockRefCount = 0;
		}
		lockRefCount++;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void RemoveLockReference()
	{
		// Freeing happens only on the step to exactly 0, so a count that starts at 0 and goes
		// negative frees nothing.
		lockRefCount--;
		if (lockRefCount == 0)
		{
			FreeLockHandle();
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		// Enters the monitor of the lock object; TryEnterLock checks that the object exists before
		// calling this.
		Monitor.Enter(GetLockObject());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitLock()
	{
		Monitor.Exit(GetLockObject());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		// False means no lock object exists and nothing was entered; _atexit_helper then refuses
		// to register.
		if (LockExists())
		{
			EnterLock();
			return true;
		}
		return false;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		if (LockExists())
		{
			ExitLock();
			return true;
		}
		return false;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		// Creates the lock object on first use and counts this user; the result reports whether
		// the object exists afterwards.
		AddLockReference();
		return LockExists();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLock()
	{
		RemoveLockReference();
	}

	/// <summary>
	/// Appends func to an exit list whose begin and end are stored encoded and whose capacity, in
	/// 4-byte slots, is at __pexit_list_size. Returns 0 when stored and -1 for a null func, a
	/// missing lock or an allocation failure.
	/// </summary>
	[SecurityCritical]
	unsafe internal static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
	{
		delegate*<void> registered = null;
		if (func == null)
		{
			return -1;
		}
		if (TryEnterLock())
		{
			try
			{
				try
				{
					delegate*<void>* begin = (delegate*<void>*)DecodePointer((void*)*(int*)__ponexitbegin_e);
					delegate*<void>* end = (delegate*<void>*)DecodePointer((void*)*(int*)__ponexitend_e);
					int usedBytes = (int)((nint)end - (nint)begin);
					// Growth happens only when the used slots exceed the capacity minus 1: with
					// capacity 32, 31 used slots append directly and 32 used slots grow first.
					if ((uint)(*(int*)__pexit_list_size - 1) < (uint)usedBytes >> 2)
					{
						try
						{
							// The block grows by its current size in bytes, capped at 2048: 128
							// bytes become 256 and capacity 32 becomes 64; at capacity 600 the
							// 2400 bytes grow to 4448 and the capacity to 1112.
							uint currentBytes = (uint)(*(int*)__pexit_list_size * 4);
							uint increment;
							if (currentBytes < 2048U)
							{
								increment = currentBytes;
							}
							else
							{
								increment = 2048U;
							}
							IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)(currentBytes + increment)));
							end = (delegate*<void>*)((nint)grown.ToPointer() + usedBytes);
							begin = (delegate*<void>*)grown.ToPointer();
							uint size = (uint)(*(int*)__pexit_list_size);
							uint added;
							if (512U < size)
							{
								added = 512U;
							}
							else
							{
								added = size;
							}
							*(int*)__pexit_list_size = (int)(size + added);
						}
						catch (OutOfMemoryException)
						{
							// If the larger block cannot be had, it grows by just 2 slots, 8
							// bytes, and end keeps the same byte distance from the new begin.
							IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr(*(int*)__pexit_list_size * 4 + 8));
							end = (delegate*<void>*)((nint)grown.ToPointer() - (nint)begin + (nint)end);
							begin = (delegate*<void>*)grown.ToPointer();
							*(int*)__pexit_list_size = *(int*)__pexit_list_size + 2;
						}
					}
					*(int*)end = (int)func;
					end = (delegate*<void>*)((nint)end + 4);
					// Both bounds are encoded again only after the store, so a failed allocation
					// leaves the stored bounds as they were and registered stays null.
					registered = func;
					*(int*)__ponexitbegin_e = (int)EncodePointer((void*)begin);
					*(int*)__ponexitend_e = (int)EncodePointer((void*)end);
				}
				catch (OutOfMemoryException)
				{
				}
			}
			finally
			{
				TryExitLock();
			}
			if (registered != null)
			{
				return 0;
			}
		}
		return -1;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	unsafe internal static int _initatexit_m()
	{
		int result = 0;
		if (InitializeLock())
		{
			// 128 bytes hold 32 callback slots of 4 bytes, matching the size of 32; begin equals
			// end, so the list starts empty. The result is 1 only when the lock exists.
			IntPtr value = Marshal.AllocHGlobal(128);
			__onexitbegin_m = (delegate*<void>*)EncodePointer(value.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32U;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	unsafe internal static int _initatexit_app_domain()
	{
		// Same setup for the per-domain list; this one returns 1 even when the lock could not be
		// made.
		if (InitializeLock())
		{
			IntPtr value = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(value.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32U;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetModuleHandle()
	{
		// The handle of the module that defines this module's marker type, used to resolve method
		// tokens.
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	unsafe internal static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetModuleHandle();
		// The pointer's value is used as a metadata token, resolved in this module and turned into
		// a callable function pointer.
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
