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
	// ua: once-only guard of OnDomainUnload; uc: unload work pending; ui: domain references.
	internal static int ua;
	internal static int uc;
	internal static int ui;
	// ue: initialised in the default appdomain; uh: initialised in this appdomain; ul: _cexit owed.
	internal static bool ue;
	internal static bool uh;
	internal static bool ul;
	internal static bool tr;
	internal static NativeCore.Progress.State tp;
	internal static NativeCore.Progress.State tx;
	internal static NativeCore.Progress.State uf;
	internal static NativeCore.Progress.State tu;
	// The module's exit list (encoded begin and end, capacity) and the appdomain's: arrays of
	// encoded function pointers, kept as void* (Mono 6.8 fails on fields typed as pointers to
	// function pointers).
	internal static unsafe void* ut;
	internal static unsafe void* uu;
	internal static ulong us;
	internal static unsafe void* __onexitbegin_app_domain;
	internal static unsafe void* __onexitend_app_domain;
	internal static ulong __exit_list_size_app_domain;
	// The sync object's GC handle and its use count.
	internal static long uw;
	internal static int uv;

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
	internal static bool jzt()
	{
		return AppDomain.CurrentDomain.IsDefaultAppDomain();
	}

	/// <summary>True in any other appdomain.</summary>
	internal static bool jzu()
	{
		return !AppDomain.CurrentDomain.IsDefaultAppDomain();
	}

	/// <summary>
	/// The module's load stages: the default-appdomain stage, this appdomain's exit list, the
	/// module's static initialisers (its exit function) and the unload registration. Each stage
	/// stores its message first, so a failure names it.
	/// </summary>
	internal static unsafe void kak(NativeCore.LanguageSupport* languageSupport)
	{
		ReportDefaultDomainLoadFailure(languageSupport);
		_initatexit_app_domain();
		uh = true;
		RegisterExitFunction();
		RegisterUnloadHandlers(languageSupport);
		uc = 1;
	}

	/// <summary>
	/// Default-appdomain stage: the process's native startup (its exit list) runs once. A startup
	/// found half done (another load inside it) fails the stage.
	/// </summary>
	internal static void jzw()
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
			ul = true;
		}
		ue = true;
	}

	/// <summary>The last domain reference is gone: the process cleanup runs (in the default domain).</summary>
	internal static unsafe void kan()
	{
		RunExitCleanup(null);
	}

	/// <summary>Adds f to the module's exit list, growing it when full. Returns 0, or -1 without a list.</summary>
	internal static unsafe int _atexit_m(delegate*<void> f)
	{
		if (ut == null)
		{
			return -1;
		}
		void** begin = (void**)DecodePointer(ut);
		void** end = (void**)DecodePointer(uu);
		ulong count = (ulong)(end - begin);
		if (count == us)
		{
			begin = (void**)Marshal.ReAllocHGlobal((IntPtr)begin, (IntPtr)(long)(us * 2 * 8)).ToPointer();
			us *= 2;
			end = begin + count;
			ut = _encode_pointer(begin);
		}
		*end = _encode_pointer(f);
		uu = _encode_pointer(end + 1);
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
		void* begin = ut;
		void* end = uu;
		ut = null;
		uu = null;
		RunExitList(begin, end);
	}

	/// <summary>The C runtime's exit without ending the process: its streams are flushed.</summary>
	internal static unsafe void _cexit()
	{
		fflush(null);
	}

	internal static int kcfRuns;

	/// <summary>The exit function the module registers: its global objects' destruction, counted.</summary>
	internal static void kcf()
	{
		kcfRuns++;
	}

	internal static void kaz(object value)
	{
		uw = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToInt64();
	}

	internal static object kba()
	{
		return uw == 0L ? null : GCHandle.FromIntPtr(new IntPtr(uw)).Target;
	}

	internal static void kbb()
	{
		if (uw != 0L)
		{
			GCHandle.FromIntPtr(new IntPtr(uw)).Free();
			uw = 0L;
		}
	}

	/// <summary>gcroot copy: destination gets its own handle to source's object.</summary>
	internal static unsafe void nvq(ATL.NativePointer* destination, ATL.NativePointer* source)
	{
		object target = *(long*)source == 0L ? null : GCHandle.FromIntPtr(new IntPtr(*(long*)source)).Target;
		*(long*)destination = GCHandle.ToIntPtr(GCHandle.Alloc(target)).ToInt64();
	}

	/// <summary>gcroot release: frees the handle and clears it.</summary>
	internal static unsafe void nvr(ATL.NativePointer* pointer)
	{
		if (*(long*)pointer != 0L)
		{
			GCHandle.FromIntPtr(new IntPtr(*(long*)pointer)).Free();
			*(long*)pointer = 0L;
		}
	}

	/// <summary>A load stage failed: reported with the stage's message.</summary>
	internal static void nvg(string message, Exception inner)
	{
		throw new ModuleLoadException(message, inner);
	}

	/// <summary>Cleaning up after a failed load failed too: both errors are reported.</summary>
	internal static void nvi(Exception innerException, Exception cleanupException)
	{
		throw new AggregateException("The C++ module failed while cleaning up after a failed load.",
			cleanupException == null ? new[] { innerException ?? new Exception() } : new[] { innerException ?? new Exception(), cleanupException });
	}

	/// <summary>Registers the unload handler for this appdomain's unload and the process exit.</summary>
	internal static void nvj(EventHandler handler)
	{
		AppDomain.CurrentDomain.DomainUnload += handler;
		AppDomain.CurrentDomain.ProcessExit += handler;
	}
}
