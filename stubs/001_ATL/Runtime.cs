// Stand-in for the C++/CLI runtime as 001_ATL's module load and unload call it (not the runtime
// itself): the module's load stages, the two exit lists (the module's, run at process cleanup, and
// the appdomain's), encoded list pointers, the sync object kept through a GC handle, gcroot copies
// and releases, the unload-event registration and the load-failure exceptions.
using System;
using System.Runtime.InteropServices;
using System.Threading;

internal enum __enative_startup_state { __uninitialized, __initializing, __initialized }

/// <summary>The error a module load stage reports: the stage's message, with the cause inside.</summary>
internal sealed class ModuleLoadException : Exception
{
	internal ModuleLoadException(string message, Exception inner) : base(message, inner)
	{
	}
}

internal partial class Module1
{
	// Startup state of the process (native side) and of this appdomain.
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;
	// The module's state in this appdomain: Initialized once its load stages ran (its unload work is
	// then pending), Uninitialized as the once-only guard of OnDomainUnload; DomainCount: the
	// appdomains holding the module.
	internal static int Uninitialized;
	internal static int Initialized;
	internal static int DomainCount;
	// The process's part: InitializedPerProcess once the native startup ran in the default
	// appdomain, InitializedNative once a load has run its stages, InitializedNativeFromCCTOR while
	// _cexit is owed. IsDefaultDomain and the progress of the load's parts (vtables, native,
	// per-process, per-appdomain) are only reset here.
	internal static bool InitializedPerProcess;
	internal static bool InitializedNative;
	internal static bool InitializedNativeFromCCTOR;
	internal static bool IsDefaultDomain;
	internal static NativeCore.Progress.State VtablesProgress;
	internal static NativeCore.Progress.State NativeProgress;
	internal static NativeCore.Progress.State PerProcessProgress;
	internal static NativeCore.Progress.State PerAppDomainProgress;
	// The module's exit list (encoded begin and end, capacity) and the appdomain's: arrays of
	// encoded function pointers, kept as void* (Mono 6.8 fails on fields typed as pointers to
	// function pointers).
	internal static unsafe void* __onexitbegin_m;
	internal static unsafe void* __onexitend_m;
	internal static ulong __exit_list_size;
	internal static unsafe void* __onexitbegin_app_domain;
	internal static unsafe void* __onexitend_app_domain;
	internal static ulong __exit_list_size_app_domain;
	// The sync object's GC handle and its use count.
	internal static long SyncObjectHandle;
	internal static int SyncObjectRefCount;

	private static readonly long pointerCookie = 0x5A3C96E1L;

	/// <summary>EncodePointer: the pointer mixed with the process cookie.</summary>
	internal static unsafe void* _encode_pointer(void* p)
	{
		return (void*)((long)p ^ pointerCookie);
	}

	private static unsafe void* DecodePointer(void* p)
	{
		return (void*)((long)p ^ pointerCookie);
	}

	/// <summary>True in the process's default appdomain.</summary>
	internal static bool InDefaultAppDomain()
	{
		return AppDomain.CurrentDomain.IsDefaultAppDomain();
	}

	/// <summary>True in any other appdomain.</summary>
	internal static bool InOtherAppDomain()
	{
		return !AppDomain.CurrentDomain.IsDefaultAppDomain();
	}

	/// <summary>
	/// The module's load stages: the default-appdomain stage, this appdomain's exit list, the
	/// module's static initialisers (its exit function) and the unload registration. Each stage
	/// stores its message first, so a failure names it.
	/// </summary>
	internal static unsafe void RunLoadStages(NativeCore.LanguageSupport* languageSupport)
	{
		InitializeDefaultAppDomain(languageSupport);
		_initatexit_app_domain();
		InitializedNative = true;
		RegisterExitFunction();
		RegisterUnloadHandlers(languageSupport);
		Initialized = 1;
	}

	/// <summary>
	/// Default-appdomain stage: the process's native startup (its exit list) runs once. A startup
	/// found half done (another load inside it) fails the stage.
	/// </summary>
	internal static void RunNativeStartup()
	{
		if (__native_startup_state == __enative_startup_state.__initializing)
		{
			throw new InvalidOperationException("The native startup of the module is already in progress.");
		}
		if (__native_startup_state == __enative_startup_state.__uninitialized)
		{
			__native_startup_state = __enative_startup_state.__initializing;
			_initatexit_m();
			__native_startup_state = __enative_startup_state.__initialized;
			InitializedNativeFromCCTOR = true;
		}
		InitializedPerProcess = true;
	}

	/// <summary>The last domain reference is gone: the process cleanup runs (in the default domain).</summary>
	internal static unsafe void UninitializeDefaultDomain()
	{
		RunExitCleanup(null);
	}

	/// <summary>Adds f to the module's exit list, growing it when full. Returns 0, or -1 without a list.</summary>
	internal static unsafe int _atexit_m(delegate*<void> f)
	{
		if (__onexitbegin_m == null)
		{
			return -1;
		}
		void** begin = (void**)DecodePointer(__onexitbegin_m);
		void** end = (void**)DecodePointer(__onexitend_m);
		ulong count = (ulong)(end - begin);
		if (count == __exit_list_size)
		{
			begin = (void**)Marshal.ReAllocHGlobal((IntPtr)begin, (IntPtr)(long)(__exit_list_size * 2 * 8)).ToPointer();
			__exit_list_size *= 2;
			end = begin + count;
			__onexitbegin_m = _encode_pointer(begin);
		}
		*end = _encode_pointer(f);
		__onexitend_m = _encode_pointer(end + 1);
		return 0;
	}

	/// <summary>Runs an encoded exit list last-in first-out, then frees it.</summary>
	private static unsafe void RunExitList(void* encodedBegin, void* encodedEnd)
	{
		if (encodedBegin == null)
		{
			return;
		}
		void** begin = (void**)DecodePointer(encodedBegin);
		void** end = (void**)DecodePointer(encodedEnd);
		while (--end >= begin)
		{
			delegate*<void> f = (delegate*<void>)DecodePointer(*end);
			f();
		}
		Marshal.FreeHGlobal((IntPtr)begin);
	}

	/// <summary>Runs this appdomain's exit list once.</summary>
	internal static unsafe void _app_exit_callback()
	{
		void* begin = __onexitbegin_app_domain;
		void* end = __onexitend_app_domain;
		__onexitbegin_app_domain = null;
		__onexitend_app_domain = null;
		RunExitList(begin, end);
	}

	/// <summary>Runs the module's exit list once.</summary>
	internal static unsafe void _exit_callback()
	{
		void* begin = __onexitbegin_m;
		void* end = __onexitend_m;
		__onexitbegin_m = null;
		__onexitend_m = null;
		RunExitList(begin, end);
	}

	/// <summary>The C runtime's exit without ending the process: its streams are flushed.</summary>
	internal static unsafe void _cexit()
	{
		fflush(null);
	}

	internal static int DestroyModuleGlobalsRuns;

	/// <summary>The exit function the module registers: its global objects' destruction, counted.</summary>
	internal static void DestroyModuleGlobals()
	{
		DestroyModuleGlobalsRuns++;
	}

	internal static void SetSyncObject(object value)
	{
		SyncObjectHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToInt64();
	}

	internal static object GetSyncObject()
	{
		return SyncObjectHandle == 0L ? null : GCHandle.FromIntPtr(new IntPtr(SyncObjectHandle)).Target;
	}

	internal static void FreeSyncObject()
	{
		if (SyncObjectHandle != 0L)
		{
			GCHandle.FromIntPtr(new IntPtr(SyncObjectHandle)).Free();
			SyncObjectHandle = 0L;
		}
	}

	/// <summary>gcroot copy: destination gets its own handle to source's object.</summary>
	internal static unsafe void CopyGcRoot(ATL.NativePointer* destination, ATL.NativePointer* source)
	{
		object target = *(long*)source == 0L ? null : GCHandle.FromIntPtr(new IntPtr(*(long*)source)).Target;
		*(long*)destination = GCHandle.ToIntPtr(GCHandle.Alloc(target)).ToInt64();
	}

	/// <summary>gcroot release: frees the handle and clears it.</summary>
	internal static unsafe void ReleaseGcRoot(ATL.NativePointer* pointer)
	{
		if (*(long*)pointer != 0L)
		{
			GCHandle.FromIntPtr(new IntPtr(*(long*)pointer)).Free();
			*(long*)pointer = 0L;
		}
	}

	/// <summary>A load stage failed: reported with the stage's message.</summary>
	internal static void ThrowModuleLoadException(string message, Exception inner)
	{
		throw new ModuleLoadException(message, inner);
	}

	/// <summary>Cleaning up after a failed load failed too: both errors are reported.</summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception cleanupException)
	{
		throw new AggregateException("The C++ module failed while cleaning up after a failed load.",
			cleanupException == null ? new[] { innerException ?? new Exception() } : new[] { innerException ?? new Exception(), cleanupException });
	}

	/// <summary>Registers the unload handler for this appdomain's unload and the process exit.</summary>
	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		AppDomain.CurrentDomain.DomainUnload += handler;
		AppDomain.CurrentDomain.ProcessExit += handler;
	}
}
