// Stand-in for the C++/CLI start-up and shutdown support (msvcm) that Module1's start-up code
// calls: the module initializer (the compiler's <Module> .cctor), LanguageSupport::_Initialize,
// the default domain's start and end, the process and app-domain exit lists and their lock.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}

internal partial class Module1
{
	internal static uint __native_dllmain_reason = uint.MaxValue;

	internal static uint __native_vcclrit_reason = uint.MaxValue;

	internal static __enative_startup_state __native_startup_state;

	/// <summary>
	/// Which parts of the module have started: per process, per app domain, native, and the native
	/// start-up that this module ran itself.
	/// </summary>
	internal static bool initializedPerProcess;

	internal static bool initializedPerAppDomain;

	internal static bool initializedNative;

	internal static bool initializedNativeFromCctor;

	/// <summary>
	/// The number of app domains that started the module.
	/// </summary>
	internal static int appDomainCount;

	/// <summary>
	/// The facets to delete when the app domain ends.
	/// </summary>
	unsafe internal static std._Fac_node* facetList;

	/// <summary>
	/// The process exit list: its size in slots, and its begin and end, encoded.
	/// </summary>
	internal static uint __exit_list_size;

	unsafe internal static void** __onexitbegin_m;

	unsafe internal static void** __onexitend_m;

	/// <summary>
	/// The conversion state a file buffer starts with.
	/// </summary>
	internal static int filebufInitialState;

	/// <summary>
	/// The initializers the module runs once per process, and once per app domain, by metadata
	/// token as the C++/CLI tables hold them. The writer's name-change list is constructed before
	/// its exit handler is registered.
	/// </summary>
	internal static readonly Action[] processInitializers = { RegisterExitHandlerA, RegisterExitHandlerB, NameChangeListConstruct, RegisterExitHandlerC };

	internal static readonly Action[] appDomainInitializers = { ResetInitialized, ResetUninitialized, ResetInitFlag, ResetProgressStateA, ResetProgressStateB, ResetProgressStateC, ResetProgressStateD, RegisterFacetCleanup };

	[ModuleInitializer]
	unsafe internal static void ModuleStart()
	{
		CrtImplementationDetails.LanguageSupport languageSupport;
		LanguageSupportConstruct(&languageSupport);
		try
		{
			InitializeLanguageSupport(&languageSupport);
		}
		finally
		{
			LanguageSupportDestroy(&languageSupport);
		}
	}

	unsafe internal static void RunInitializers(Action[] initializers)
	{
		foreach (Action initializer in initializers)
		{
			((delegate*<void>)ResolveFunctionPointer((delegate*<void*>)initializer.Method.MetadataToken))();
		}
	}

	/// <summary>
	/// LanguageSupport::_Initialize: each step stores the message a failure would carry first.
	/// </summary>
	unsafe internal static void InitializeModule(CrtImplementationDetails.LanguageSupport* h)
	{
		if (CanUninitialize())
		{
			InitializeDefaultAppDomain(h);
		}
		HandleSetMessage((gcroot*)h, "The C++ module failed to load during native initialization.\n");
		initializedNative = true;
		if (IsModuleInitSafe() && __native_startup_state == __enative_startup_state.__uninitialized)
		{
			__native_startup_state = __enative_startup_state.__initialized;
			initializedNativeFromCctor = true;
		}
		HandleSetMessage((gcroot*)h, "The C++ module failed to load during process initialization.\n");
		if (!initializedPerProcess)
		{
			_initatexit_m();
			RunInitializers(processInitializers);
			initializedPerProcess = true;
		}
		HandleSetMessage((gcroot*)h, "The C++ module failed to load during appdomain initialization.\n");
		if (!ReadDomainFlag())
		{
			_initatexit_app_domain();
			RunInitializers(appDomainInitializers);
			initializedPerAppDomain = true;
		}
		RegisterUnloadEvents(h);
		initialized = 1;
	}

	/// <summary>
	/// The module has per-process initializers, and no native ones.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasPerProcessInitializers()
	{
		return processInitializers.Length > 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasNativeInitializers()
	{
		return false;
	}

	/// <summary>
	/// DefaultDomain::Initialize: KeepAliveCallback, called in the current domain; the stand-in
	/// makes no call across domains.
	/// </summary>
	unsafe internal static void DefaultDomainInitialize()
	{
		KeepAliveCallback(null);
	}

	/// <summary>
	/// DefaultDomain::Uninitialize: the process exit list and native end run once what they
	/// started.
	/// </summary>
	unsafe internal static void DefaultDomainUninitialize()
	{
		if ((HasPerProcessInitializers() && initializedPerProcess) || (HasNativeInitializers() && initializedNativeFromCctor))
		{
			ExitCallback(null);
		}
	}

	unsafe internal static int _atexit_m(delegate*<void> func)
	{
		fixed (uint* size = &__exit_list_size)
		fixed (void*** end = &__onexitend_m)
		fixed (void*** begin = &__onexitbegin_m)
		{
			return _atexit_helper((delegate*<void>)EncodePointer((void*)func), size, end, begin);
		}
	}

	unsafe internal static int _atexit_m_appdomain(delegate*<void> func)
	{
		fixed (uint* size = &__exit_list_size_app_domain)
		fixed (void*** end = &__onexitend_app_domain)
		fixed (void*** begin = &__onexitbegin_app_domain)
		{
			return _atexit_helper((delegate*<void>)EncodePointer((void*)func), size, end, begin);
		}
	}

	/// <summary>
	/// Runs an exit list last first: each slot holds an encoded function, and a slot holding the
	/// encoded null is skipped. The list is then freed and left empty.
	/// </summary>
	unsafe internal static void RunExitList(uint* size, void*** end, void*** begin)
	{
		int* first = (int*)DecodePointer((void*)*(int*)begin);
		int* slot = (int*)DecodePointer((void*)*(int*)end);
		int encodedNull = (int)EncodePointer(null);
		if (first != null)
		{
			while (--slot >= first)
			{
				if (*slot != encodedNull)
				{
					delegate*<void> func = (delegate*<void>)DecodePointer((void*)*slot);
					*slot = encodedNull;
					func();
				}
			}
			Marshal.FreeHGlobal((IntPtr)first);
		}
		*begin = (void**)encodedNull;
		*end = (void**)encodedNull;
		*size = 0U;
	}

	unsafe internal static void _exit_callback()
	{
		fixed (uint* size = &__exit_list_size)
		fixed (void*** end = &__onexitend_m)
		fixed (void*** begin = &__onexitbegin_m)
		{
			RunExitList(size, end, begin);
		}
		ReleaseLock();
	}

	unsafe internal static void _app_exit_callback()
	{
		fixed (uint* size = &__exit_list_size_app_domain)
		fixed (void*** end = &__onexitend_app_domain)
		fixed (void*** begin = &__onexitbegin_app_domain)
		{
			RunExitList(size, end, begin);
		}
		ReleaseLock();
	}

	unsafe internal static void StoreLockHandle(object value)
	{
		lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	internal static object GetLockObject()
	{
		ValueType handle = GetLockHandle();
		return handle == null ? null : ((GCHandle)handle).Target;
	}

	unsafe internal static void FreeLockHandle()
	{
		ValueType handle = GetLockHandle();
		if (handle != null)
		{
			((GCHandle)handle).Free();
			lockHandle = null;
		}
	}

	/// <summary>
	/// The facet node's destructor: the facet is deleted when its last reference goes.
	/// </summary>
	unsafe internal static void FacetNodeDestroy(std._Fac_node* h)
	{
		delete(FacetDecref((std.locale.facet*)*(int*)((nint)h + 4)));
	}
}
