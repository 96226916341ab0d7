/*
 * Runs load and unload bookkeeping for a mixed native and managed module, and supplies thin
 * wrappers for framework and runtime calls. LoadNativeModule raises DomainCount and stores a stage
 * message in a GC handle held in the LanguageSupport block, then runs RunLoadStages. If any stage
 * fails, ReleaseDomainReference takes the count back and an exception is thrown that carries the
 * last stored message. OnDomainUnload and ReleaseDomainReference both decrement DomainCount and
 * call UninitializeDefaultDomain only at zero. A reference-counted sync object guards the exit
 * lists that the _initatexit methods allocate. The remaining members forward to MFC message maps,
 * runtime classes, Win32, CRT and drawing-database calls.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
	/// <summary>
	/// Returns true when __native_dllmain_reason is uint.MaxValue, or when __native_vcclrit_reason
	/// is anything other than uint.MaxValue. Otherwise it is true for every dllmain reason except 0
	/// and 1. For example, dllmain reason 1 with vcclrit reason uint.MaxValue gives false, while
	/// reason 2 gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessAttaching()
	{
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
	}

	internal unsafe static int KeepProcessAlive(void* cookie)
	{
		// The cookie is not read; the call only passes a boxed int to GC.KeepAlive, and the method
		// returns 0 in every case.
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		// Covers two separate cases. In the default appdomain only InitializedPerProcess matters.
		// In any other appdomain, InitializedNative must be false and __native_startup_state must
		// be __uninitialized. RunExitCleanup clears these, which lets this return true again after
		// a cleanup.
		return (InDefaultAppDomain() && !InitializedPerProcess) || (InOtherAppDomain() && !InitializedNative && __native_startup_state == __enative_startup_state.__uninitialized);
	}

	internal static void ClearExitPending()
	{
		// Once Initialized is zero, OnDomainUnload does nothing.
		Initialized = 0;
	}

	internal static void ClearExitGuard()
	{
		// Resetting Uninitialized to 0 re-arms OnDomainUnload, so its Interlocked.Exchange
		// succeeds again for the next unload event.
		Uninitialized = 0;
	}

	internal static void ClearInitFlag()
	{
		IsDefaultDomain = false;
	}

	internal static void ResetVtablesProgress()
	{
		// Each Reset*Progress method puts one stage tracker back to not_started. They write
		// separate fields, so resetting one leaves the other three unchanged.
		VtablesProgress = NativeCore.Progress.State.not_started;
	}

	internal static void ResetNativeProgress()
	{
		NativeProgress = NativeCore.Progress.State.not_started;
	}

	internal static void ResetPerProcessProgress()
	{
		PerProcessProgress = NativeCore.Progress.State.not_started;
	}

	internal static void ResetPerAppDomainProgress()
	{
		PerAppDomainProgress = NativeCore.Progress.State.not_started;
	}

	internal unsafe static void InitializeDefaultAppDomain(NativeCore.LanguageSupport* languageSupport)
	{
		// The message is stored before RunNativeStartup runs, so a later report names the default
		// appdomain stage.
		SetHandleMessage((NativeHandle*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		RunNativeStartup();
	}

	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadHandlers(NativeCore.LanguageSupport* languageSupport)
	{
		// Stored before registration, so a failure inside RegisterModuleUninitializer is reported
		// with this text; LoadNativeModule's catch reads whatever the handle holds last.
		SetHandleMessage((NativeHandle*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
		// OnDomainUnload becomes the handler, and its body runs only while Initialized is nonzero.
		RegisterModuleUninitializer(new EventHandler(OnDomainUnload));
	}

	internal static void InvokeAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// The exit callback always runs first; _cexit and the startup-state reset run only while
	/// InitializedNativeFromCCTOR is set, and clearing it afterwards keeps a repeat call from running
	/// them again.
	/// </summary>
	internal unsafe static int RunExitCleanup(void* cookie)
	{
		_exit_callback();
		// With InitializedPerProcess false, NeedsInitialization returns true again in the default
		// appdomain.
		InitializedPerProcess = false;
		if (InitializedNativeFromCCTOR)
		{
			_cexit();
			// NeedsInitialization checks for this uninitialized state.
			__native_startup_state = __enative_startup_state.__uninitialized;
			InitializedNativeFromCCTOR = false;
		}
		// In other appdomains, NeedsInitialization needs this flag false and the startup state
		// reset. The reset happens only when InitializedNativeFromCCTOR was set.
		InitializedNative = false;
		return 0;
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnDomainUnload(object source, EventArgs arguments)
	{
		if (Initialized != 0)
		{
			// Only the first caller to swap Uninitialized from 0 to 1 runs the body; later unload
			// events do nothing until ClearExitGuard resets Uninitialized.
			bool flag = Interlocked.Exchange(ref Uninitialized, 1) == 0;
			if (flag)
			{
				// The decrement result is taken before the callback runs, and
				// UninitializeDefaultDomain runs only for the caller that brought DomainCount to zero.
				bool value = Interlocked.Decrement(ref DomainCount) == 0;
				_app_exit_callback();
				if (value)
				{
					UninitializeDefaultDomain();
				}
			}
		}
	}

	/// <summary>
	/// Called from LoadNativeModule's catch blocks to undo the DomainCount increment of a failed
	/// load. innerException is the load failure, or null when the thrown object was not an
	/// Exception.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void ReleaseDomainReference(NativeCore.LanguageSupport* languageSupport, Exception innerException)
	{
		try
		{
			// Same order as OnDomainUnload: decrement, callback, then UninitializeDefaultDomain only
			// when the count reached zero.
			bool value = Interlocked.Decrement(ref DomainCount) == 0;
			InvokeAppExitCallback();
			if (value)
			{
				UninitializeDefaultDomain();
			}
		}
		catch (Exception innerException2)
		{
			// A failure during this cleanup is thrown together with the original load failure, so
			// both reach the caller.
			ThrowNestedModuleLoadException(innerException, innerException2);
		}
		catch
		{
			// Catches thrown objects that are not Exception instances; there is no second
			// Exception object here, so null is passed.
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// languageSupport must already hold a GC handle from InitNativeHandle, since SetHandleMessage
	/// and GetHandleMessage read it. On success DomainCount stays raised by one. On any failure the
	/// count is taken back through ReleaseDomainReference, and a module load exception is thrown
	/// with the stored message.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void LoadNativeModule(NativeCore.LanguageSupport* languageSupport)
	{
		// flag records whether DomainCount was incremented, so the catch blocks never decrement a
		// count this call did not raise.
		bool flag = false;
		// Prepares the catch blocks that follow ahead of time, so their cleanup can run as a
		// constrained execution region.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleMessage((NativeHandle*)languageSupport, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// The increment and flag = true sit in a finally block, which a thread abort does
				// not interrupt, so the two always stay in step.
				Interlocked.Increment(ref DomainCount);
				flag = true;
			}
			// Any exception thrown by the load stages lands in the catch blocks below.
			RunLoadStages(languageSupport);
		}
		catch (Exception ex)
		{
			if (flag)
			{
				ReleaseDomainReference(languageSupport, ex);
			}
			// The message is whichever text the handle held last, so it names the last stage that
			// called SetHandleMessage before the failure.
			ThrowModuleLoadException(GetHandleMessage((NativeHandle*)languageSupport), ex);
		}
		catch
		{
			if (flag)
			{
				ReleaseDomainReference(languageSupport, null);
			}
			// Same handling for thrown objects that are not Exception instances; no inner
			// exception is available for the report.
			ThrowModuleLoadException(GetHandleMessage((NativeHandle*)languageSupport), null);
		}
	}

	internal unsafe static NativeCore.LanguageSupport* InitNativeHandle(NativeCore.LanguageSupport* languageSupport)
	{
		// Must run before any SetHandleMessage or GetHandleMessage on this pointer;
		// ReleaseNativeHandle frees the handle again.
		AllocGcHandle((NativeHandle*)languageSupport);
		return languageSupport;
	}

	internal unsafe static void ReleaseNativeHandle(NativeCore.LanguageSupport* languageSupport)
	{
		FreeGcHandle((NativeHandle*)languageSupport);
	}

	/// <summary>
	/// Writes the 64-bit value of a new GCHandle with no target into the first 8 bytes of the
	/// block; SetHandleMessage fills in the target later.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static NativeHandle* AllocGcHandle(NativeHandle* handle)
	{
		*(long*)handle = ((IntPtr)GCHandle.Alloc(null)).ToInt64();
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeGcHandle(NativeHandle* handle)
	{
		// Frees the handle read from the first 8 bytes, then zeroes them. A new AllocGcHandle must
		// come before the block is used for messages again.
		IntPtr tempValue = new IntPtr(*(long*)handle);
		((GCHandle)tempValue).Free();
		*(long*)handle = 0L;
	}

	[DebuggerStepThrough]
	internal unsafe static NativeHandle* SetHandleMessage(NativeHandle* handle, string t)
	{
		// The handle keeps the string reachable; replacing Target releases the previous message to
		// the collector.
		IntPtr tempValue = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)tempValue;
		gcHandle.Target = t;
		return handle;
	}

	internal unsafe static string GetHandleMessage(NativeHandle* handle)
	{
		IntPtr tempValue = new IntPtr(*(long*)handle);
		// Returns null if no message was set since AllocGcHandle. The cast to string holds as long
		// as only SetHandleMessage writes the target.
		return (string)((GCHandle)tempValue).Target;
	}

	[DebuggerStepThrough]
	internal unsafe static ValueType GetStoredValue()
	{
		if (SyncObjectHandle != 0L)
		{
			IntPtr tempValue = new IntPtr(SyncObjectHandle);
			// Returns the boxed handle, not its target; null when SyncObjectHandle is zero.
			return (ValueType)GCHandle.FromIntPtr(tempValue);
		}
		return null;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasSyncObject()
	{
		// Only checks whether an object exists; SyncObjectRefCount is not changed.
		return GetSyncObject() != null;
	}

	[DebuggerStepThrough]
	internal unsafe static void EnsureSyncObject()
	{
		// The first call creates the object and resets SyncObjectHandle and SyncObjectRefCount; each
		// call then adds one to SyncObjectRefCount, so after the first call it is 1.
		if (!HasSyncObject())
		{
			object value = new object();
			SyncObjectHandle = 0L;
			SetSyncObject(value);
			SyncObjectRefCount = 0;
		}
		SyncObjectRefCount++;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnterSyncLock()
	{
		bool result = false;
		// Returns false without taking a lock when there is no sync object. A caller should call
		// ExitSyncLock only after a true result.
		if (HasSyncObject())
		{
			Monitor.Enter(GetSyncObject());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ExitSyncLock()
	{
		bool result = false;
		if (HasSyncObject())
		{
			// Monitor.Exit throws SynchronizationLockException if the current thread does not hold
			// the lock, so this must pair with a successful EnterSyncLock on the same thread.
			Monitor.Exit(GetSyncObject());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureAndCheckSync()
	{
		// Adds one to SyncObjectRefCount on every call, so each call needs a matching
		// DecrementRefCount.
		EnsureSyncObject();
		return HasSyncObject();
	}

	[DebuggerStepThrough]
	internal static void DecrementRefCount()
	{
		// Each EnsureSyncObject must be matched by one call here; FreeSyncObject runs when the count
		// returns to zero.
		SyncObjectRefCount--;
		if (SyncObjectRefCount == 0)
		{
			FreeSyncObject();
		}
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (EnsureAndCheckSync())
		{
			// 256 bytes hold 32 entries of 8 bytes each (256 / 32 = 8), matching __exit_list_size.
			// AllocHGlobal throws OutOfMemoryException rather than returning zero.
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			// The field stores the form returned by _encode_pointer, not the raw address.
			__onexitbegin_m = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			// Begin and end start equal, which marks the list as empty.
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32uL;
			// Returns 1 only when the sync object exists; otherwise no list is allocated and 0 is
			// returned.
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (EnsureAndCheckSync())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		// Unlike _initatexit_m, this returns 1 even when no sync object exists and nothing was
		// allocated.
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		// Uses the module that holds NativeCore.ThisModule, so tokens resolved through this handle
		// refer to that module's metadata.
		return typeof(NativeCore.ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		// The pointer argument is never dereferenced. Its value is narrowed to int and resolved as
		// a method token in this module, so bits above the low 32 are dropped. GetFunctionPointer
		// then gives that method's native entry point.
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	internal static void ThrowOnFailureHResult(int hr)
	{
		// Exactly one code goes to AfxThrowMemoryException. Every other value, including
		// non-negative ones, goes to AfxThrowOleException with hr unchanged; AddUnsignedChecked
		// passes only negative codes.
		if (-2147024882 == hr)
		{
			AfxThrowMemoryException();
		}
		else
		{
			AfxThrowOleException(hr);
		}
	}

	internal unsafe static CRect* PassThroughRect(CRect* rect)
	{
		return rect;
	}

	internal unsafe static void Destroy(CObject* obj)
	{
	}

	internal unsafe static void Serialize(CObject* obj, CArchive* ar)
	{
	}

	internal unsafe static void DeleteMemory(void* p)
	{
		delete(p);
	}

	internal unsafe static void AssertValid(CObject* obj)
	{
	}

	internal unsafe static void Dump(CObject* obj, CDumpContext* dc)
	{
	}

	internal unsafe static void ExchangeWindowData(CWnd* window, CDataExchange* pDX)
	{
	}

	internal unsafe static int CreateDialogFromTemplate(CDialog* dialog, uint nIDTemplate, CWnd* pParentWnd)
	{
		// nIDTemplate is cut to its low 16 bits before widening, so 0x10065 becomes 0x65 (101).
		// IDs above 65535 lose their upper bits.
		int result = Create(dialog, (ulong)(ushort)nIDTemplate, pParentWnd);
		return result;
	}

	internal unsafe static AcDbObjectId* ClearObjectId(AcDbObjectId* objectId)
	{
		*(long*)objectId = 0L;
		return objectId;
	}

	internal unsafe static AcDbObjectId* CopyObjectId(AcDbObjectId* target, AcDbObjectId* source)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal unsafe static void RegisterExitFunction()
	{
		// DestroyModuleGlobals is passed to _atexit_m by address; it is not called here.
		_atexit_m(&DestroyModuleGlobals);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CBorrarLineasRoturaDlg* dialog)
	{
		// The dialog argument is never read. Each GetMessageMap overload returns the one map for
		// its class, so every instance of a class shares the same map.
		AFX_MSGMAP* result = CBorrarLineasRoturaDlgMessageMap();
		return result;
	}

	internal unsafe static long SendMessage(HWND__* hWnd, uint Msg, ulong wParam, long lParam)
	{
		// Forwards all four arguments unchanged to SendMessageW and returns its result as is.
		long result = SendMessageW(hWnd, Msg, wParam, lParam);
		return result;
	}

	internal unsafe static int ShowMessageBox(CWnd* window, char* lpszText, char* lpszCaption, uint nType)
	{
		int result = MessageBox(window, lpszText, lpszCaption, nType);
		return result;
	}

	/// <summary>
	/// Each *BaseClass method returns a framework runtime class. It is CDialog for most dialogs,
	/// and CDialogEx for CMDTMarcarDlg and CSuavizarAvanzadas. It is CPropertyPage for CMDTPlano,
	/// CMDTPlano2, CPlanoPendiente, CSeleccionarEstilo and CSuavizarDlg.
	/// </summary>
	internal unsafe static CRuntimeClass* CBorrarLineasRoturaDlgBaseClass()
	{
		CRuntimeClass* result = CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CCambiarIdiomaDlg* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CCambiarIdiomaDlg* dialog)
	{
		AFX_MSGMAP* result = CCambiarIdiomaDlgMessageMap();
		return result;
	}

	internal unsafe static void HandleWndMouseInput(CWnd* window, uint nFlags, CPoint point)
	{
		// nFlags and point are not read; the current message goes to Default handling with the
		// window alone.
		Default(window);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CCearPaletaColores* dialog)
	{
		AFX_MSGMAP* result = CCearPaletaColoresMessageMap();
		return result;
	}

	internal unsafe static sbyte* strchr(sbyte* _Str, int _Ch)
	{
		// Forwards to CRuntime.strchr; the int character is passed through without narrowing.
		sbyte* result = CRuntime.strchr(_Str, _Ch);
		return result;
	}

	internal unsafe static void Destroy(CCirculoTestDlg* dialog)
	{
		// Casts to CDialog* and calls that overload, so the dialog Destroy overloads here all
		// share one teardown path.
		Destroy((CDialog*)dialog);
	}

	internal unsafe static void DoDataExchange(CCirculoTestDlg* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CCirculoTestDlg* dialog)
	{
		AFX_MSGMAP* result = CCirculoTestDlgMessageMap();
		return result;
	}

	/// <summary>
	/// nIDEvent is not read, so every timer id gets the same Default handling.
	/// </summary>
	internal unsafe static void OnWndTimer(CWnd* window, ulong nIDEvent)
	{
		Default(window);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CColorStaticST* control)
	{
		AFX_MSGMAP* result = CColorStaticSTMessageMap();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CConfigurarGraficoMDT* dialog)
	{
		AFX_MSGMAP* result = CConfigurarGraficoMDTMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CConfigurarGraficoMDTBaseClass()
	{
		CRuntimeClass* result = CDialogRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CConfigurarMDTSRTM* dialog)
	{
		AFX_MSGMAP* result = CConfigurarMDTSRTMMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CConfigurarMDTSRTMBaseClass()
	{
		CRuntimeClass* result = CDialogRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CConfigurarOpcionesMapaDlg* dialog)
	{
		AFX_MSGMAP* result = CConfigurarOpcionesMapaDlgMessageMap();
		return result;
	}

	internal unsafe static void Destroy(CCrearCurvas* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CCrearCurvas* dialog)
	{
		AFX_MSGMAP* result = CCrearCurvasMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CCrearCurvasBaseClass()
	{
		CRuntimeClass* result = CDialogRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CCrearCurvasNivelSRTMDlg* dialog)
	{
		AFX_MSGMAP* result = CCrearCurvasNivelSRTMDlgMessageMap();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CCrearDirectorio* dialog)
	{
		AFX_MSGMAP* result = CCrearDirectorioMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CCrearDirectorioBaseClass()
	{
		CRuntimeClass* result = CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CDibujarImagenCadDlg* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CDibujarImagenCadDlg* dialog)
	{
		AFX_MSGMAP* result = CDibujarImagenCadDlgMessageMap();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CDibujarSolidosDlg* dialog)
	{
		AFX_MSGMAP* result = CDibujarSolidosDlgMessageMap();
		return result;
	}

	internal unsafe static long OnDrawSolidsMessage(CDibujarSolidosDlg* dialog, ulong wParam, long lParam)
	{
		// kjo runs first; the handler then returns 1 whatever wParam and lParam hold.
		kjo(dialog);
		long result = 1L;
		return result;
	}

	internal unsafe static void PostDrawSolidsCommand(CDibujarSolidosDlg* dialog)
	{
		// Passes 3034 to MfcEndDialog as the dialog's result value.
		MfcEndDialog((CDialog*)dialog, 3034);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CDistanciaMaximaLineas* dialog)
	{
		AFX_MSGMAP* result = CDistanciaMaximaLineasMessageMap();
		return result;
	}

	internal unsafe static void PostMaxDistanceCommand(CDistanciaMaximaLineas* dialog)
	{
		// PostMdtCreateCommand passes the same 3027, so this value alone does not tell the two
		// dialogs apart.
		MfcEndDialog((CDialog*)dialog, 3027);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CEditorConfigurarExplodeDlg* dialog)
	{
		AFX_MSGMAP* result = CEditorConfigurarExplodeDlgMessageMap();
		return result;
	}

	internal unsafe static char* wcschr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		char* result = CRuntime.wcschr(_Str, _Ch);
		return result;
	}

	internal unsafe static CRuntimeClass* CExportarFicheroRejillaDlgBaseClass()
	{
		CRuntimeClass* result = CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CExportarFicheroRejillaDlg* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CExportarFicheroRejillaDlg* dialog)
	{
		AFX_MSGMAP* result = CExportarFicheroRejillaDlgMessageMap();
		return result;
	}

	internal unsafe static void PostExportGridCommand(CExportarFicheroRejillaDlg* dialog)
	{
		// Passes 1058 to MfcEndDialog as the result value; no routine runs before it.
		MfcEndDialog((CDialog*)dialog, 1058);
	}

	internal unsafe static void Destroy(CGenerarMallaDlg* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CGenerarMallaDlg* dialog)
	{
		AFX_MSGMAP* result = CGenerarMallaDlgMessageMap();
		return result;
	}

	internal static int AbsoluteValue(int _X)
	{
		// Math.Abs throws OverflowException for int.MinValue, because its magnitude does not fit
		// in int; every other input returns its magnitude.
		int result = Math.Abs(_X);
		return result;
	}

	internal unsafe static void FreeGdiPlusMemory(void* in_pVoid)
	{
		GdipFree(in_pVoid);
	}

	internal unsafe static void ReleaseAtlDatabase(AtlDatabase* database)
	{
	}

	internal static ulong AddUnsignedChecked(ulong tLeft, ulong tRight)
	{
		int hr;
		ulong result = default(ulong);
		// Tests for overflow without forming the sum. With tLeft = ulong.MaxValue - 5, a tRight of
		// 6 fails because 5 < 6, while a tRight of 5 passes and gives exactly ulong.MaxValue.
		if (ulong.MaxValue - tLeft < tRight)
		{
			hr = -2147024809;
		}
		else
		{
			result = tLeft + tRight;
			hr = 0;
		}
		if (hr < 0)
		{
			// The code set above is not the one ThrowOnFailureHResult sends to
			// AfxThrowMemoryException, so an overflow surfaces through AfxThrowOleException.
			ThrowOnFailureHResult(hr);
		}
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CGraficoMDT* dialog)
	{
		AFX_MSGMAP* result = CGraficoMDTMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CGraficoMDTBaseClass()
	{
		CRuntimeClass* result = CDialogRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CImportarFicheroLIDARDlg* dialog)
	{
		AFX_MSGMAP* result = CImportarFicheroLIDARDlgMessageMap();
		return result;
	}

	internal unsafe static void ShowLidarImportStepTwo(CImportarFicheroLIDARDlg* dialog)
	{
		// Proceeds to OnOK only when koz accepts step 2; otherwise the dialog stays as it is.
		if (!koz(dialog, 2))
		{
			return;
		}
		OnOK((CDialog*)dialog);
	}

	internal unsafe static void ShowLidarImportStepThree(CImportarFicheroLIDARDlg* dialog)
	{
		// Same check as step two, but koz is asked about step 3 before OnOK.
		if (!koz(dialog, 3))
		{
			return;
		}
		OnOK((CDialog*)dialog);
	}

	internal unsafe static CPoint* PassThroughPoint(CPoint* point)
	{
		return point;
	}

	internal unsafe static CRuntimeClass* CImportarFicheroLIDARDlgBaseClass()
	{
		CRuntimeClass* result = CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void Destroy(MfcWindowHandle* window)
	{
		// MfcWindowHandle goes to the CWnd* overload rather than the CDialog* one used by the
		// dialogs.
		Destroy((CWnd*)window);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CImprimirVolumenDlg* dialog)
	{
		AFX_MSGMAP* result = CImprimirVolumenDlgMessageMap();
		return result;
	}

	internal unsafe static void Destroy(CIndiceCapas* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CIndiceCapas* dialog)
	{
		AFX_MSGMAP* result = CIndiceCapasMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CIndiceCapasBaseClass()
	{
		CRuntimeClass* result = CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CInfoCrearKMLContornos* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CInfoCrearKMLContornos* dialog)
	{
		AFX_MSGMAP* result = CInfoCrearKMLContornosMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CInfoCrearKMLContornosBaseClass()
	{
		CRuntimeClass* result = CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CIntroducirEquidistanciaDlg* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CIntroducirEquidistanciaDlg* dialog)
	{
		AFX_MSGMAP* result = CIntroducirEquidistanciaDlgMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CIntroducirEquidistanciaDlgBaseClass()
	{
		CRuntimeClass* result = CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CIntroducirZetaDlg* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CIntroducirZetaDlg* dialog)
	{
		AFX_MSGMAP* result = CIntroducirZetaDlgMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CIntroducirZetaDlgBaseClass()
	{
		CRuntimeClass* result = CDialogRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CListaEquidistanciasDlg* dialog)
	{
		AFX_MSGMAP* result = CListaEquidistanciasDlgMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CListaEquidistanciasDlgBaseClass()
	{
		CRuntimeClass* result = CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CMapaDibujarMosaicoImagenesDlg* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMapaDibujarMosaicoImagenesDlg* dialog)
	{
		AFX_MSGMAP* result = CMapaDibujarMosaicoImagenesDlgMessageMap();
		return result;
	}

	internal unsafe static void Destroy(CMDTConfigurarCapasDatosDlg* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTConfigurarCapasDatosDlg* dialog)
	{
		AFX_MSGMAP* result = CMDTConfigurarCapasDatosDlgMessageMap();
		return result;
	}

	internal unsafe static void Destroy(CMDTCrearMDTDlg* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTCrearMDTDlg* dialog)
	{
		AFX_MSGMAP* result = CMDTCrearMDTDlgMessageMap();
		return result;
	}

	internal unsafe static void ConfirmMdtCreate(CMDTCrearMDTDlg* dialog)
	{
		// kuo runs before OnOK, so its work is done before the dialog is closed.
		kuo(dialog);
		OnOK((CDialog*)dialog);
	}

	internal unsafe static void PostMdtCreateCommand(CMDTCrearMDTDlg* dialog)
	{
		// kuo runs before MfcEndDialog, as in ConfirmMdtCreate; only the way the dialog closes
		// differs.
		kuo(dialog);
		MfcEndDialog((CDialog*)dialog, 3027);
	}

	internal unsafe static void Destroy(CMDTDibujarContornosDlg* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static void DoDataExchange(CMDTDibujarContornosDlg* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTDibujarContornosDlg* dialog)
	{
		AFX_MSGMAP* result = CMDTDibujarContornosDlgMessageMap();
		return result;
	}

	internal unsafe static void Destroy(CMDTDibujarCurvasDlg* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static void DoDataExchange(CMDTDibujarCurvasDlg* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTDibujarCurvasDlg* dialog)
	{
		AFX_MSGMAP* result = CMDTDibujarCurvasDlgMessageMap();
		return result;
	}

	internal unsafe static void Destroy(CMDTDibujarLineasDlg* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static void DoDataExchange(CMDTDibujarLineasDlg* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTDibujarLineasDlg* dialog)
	{
		AFX_MSGMAP* result = CMDTDibujarLineasDlgMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CMDTDibujarLineasDlgBaseClass()
	{
		CRuntimeClass* result = CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CMDTDibujarPPuntos* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTDibujarPPuntos* dialog)
	{
		AFX_MSGMAP* result = CMDTDibujarPPuntosMessageMap();
		return result;
	}

	internal unsafe static void Destroy(CMDTDibujarPuntos* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static void DoDataExchange(CMDTDibujarPuntos* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTDibujarPuntos* dialog)
	{
		AFX_MSGMAP* result = CMDTDibujarPuntosMessageMap();
		return result;
	}

	internal unsafe static void Destroy(CMDTDibujarRoturaDlg* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static void DoDataExchange(CMDTDibujarRoturaDlg* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTDibujarRoturaDlg* dialog)
	{
		AFX_MSGMAP* result = CMDTDibujarRoturaDlgMessageMap();
		return result;
	}

	internal unsafe static void Destroy(CMDTDibujarTriangulosDlg* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static void DoDataExchange(CMDTDibujarTriangulosDlg* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTDibujarTriangulosDlg* dialog)
	{
		AFX_MSGMAP* result = CMDTDibujarTriangulosDlgMessageMap();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTGrafico* dialog)
	{
		AFX_MSGMAP* result = CMDTGraficoMessageMap();
		return result;
	}

	internal unsafe static void Destroy(AcRxObject* obj)
	{
	}

	internal unsafe static Acad.ErrorStatus acdbOpenObject(AcDbEntity** pEnt, AcDbObjectId id, AcDb.OpenMode mode)
	{
		// Forwards to acdbOpenAcDbEntity with the last argument fixed to false; callers of this
		// overload cannot change it.
		Acad.ErrorStatus result = acdbOpenAcDbEntity(pEnt, id, mode, false);
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTGraficoPerfil* dialog)
	{
		AFX_MSGMAP* result = CMDTGraficoPerfilMessageMap();
		return result;
	}

	internal unsafe static long GetProfileKeepFocusFlag(CMDTGraficoPerfil* dialog, ulong wParam, long lParam)
	{
		// ConservarFocus alone decides the result: any nonzero value gives 1 and zero gives 0;
		// wParam and lParam are not read.
		long result = ((ConservarFocus != 0) ? 1 : 0);
		return result;
	}

	internal unsafe static void DetachEntityReactor(AcDbEntityReactor* reactor)
	{
	}

	internal unsafe static void ClearPolylineNotifier(CNotificadorPolilineaLon* notifier)
	{
	}

	internal unsafe static void Destroy(CMDTMarcarDlg* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static void DoDataExchange(CMDTMarcarDlg* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTMarcarDlg* dialog)
	{
		AFX_MSGMAP* result = CMDTMarcarDlgMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CMDTMarcarDlgBaseClass()
	{
		CRuntimeClass* result = CDialogExRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTPlano* view)
	{
		AFX_MSGMAP* result = CMDTPlanoMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CMDTPlanoBaseClass()
	{
		CRuntimeClass* result = CPropertyPageRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CMDTPlano1* view, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTPlano1* view)
	{
		AFX_MSGMAP* result = CMDTPlano1MessageMap();
		return result;
	}

	internal unsafe static void Destroy(CPlanoPendiente* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static CRuntimeClass* CPlanoPendienteBaseClass()
	{
		CRuntimeClass* result = CPropertyPageRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTPlano2* view)
	{
		AFX_MSGMAP* result = CMDTPlano2MessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CMDTPlano2BaseClass()
	{
		CRuntimeClass* result = CPropertyPageRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTPlano3* view)
	{
		AFX_MSGMAP* result = CMDTPlano3MessageMap();
		return result;
	}

	internal unsafe static void Destroy(CPlanoFicherosSalida* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static void Destroy(CMDTPPuntoNumeroInicialDlg* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTPPuntoNumeroInicialDlg* dialog)
	{
		AFX_MSGMAP* result = CMDTPPuntoNumeroInicialDlgMessageMap();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTPPuntosCodigoDlg* dialog)
	{
		AFX_MSGMAP* result = CMDTPPuntosCodigoDlgMessageMap();
		return result;
	}

	internal unsafe static void Destroy(CMDTZoomAutomaticoDlg* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTZoomAutomaticoDlg* dialog)
	{
		AFX_MSGMAP* result = CMDTZoomAutomaticoDlgMessageMap();
		return result;
	}

	internal unsafe static void Destroy(COptimizarSuavizado* dialog)
	{
		Destroy((CDialog*)dialog);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(COptimizarSuavizado* dialog)
	{
		AFX_MSGMAP* result = COptimizarSuavizadoMessageMap();
		return result;
	}

	internal unsafe static void DoDataExchange(CPlanoFicherosSalida* dialog, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CPlanoFicherosSalida* dialog)
	{
		AFX_MSGMAP* result = CPlanoFicherosSalidaMessageMap();
		return result;
	}

	internal unsafe static void EndPlanoOutputFilesDialog(CPlanoFicherosSalida* dialog)
	{
		// Closes through OnOK with no step before it, unlike ConfirmRefineSlopes and
		// ConfirmSlopePolygon, which each run their own routine first.
		OnOK((CDialog*)dialog);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CPlanoPendiente* dialog)
	{
		AFX_MSGMAP* result = CPlanoPendienteMessageMap();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CProcesoFinalizado* dialog)
	{
		AFX_MSGMAP* result = CProcesoFinalizadoMessageMap();
		return result;
	}

	internal unsafe static long GetProcessFinishedKeepFocusFlag(CProcesoFinalizado* dialog, ulong wParam, long lParam)
	{
		// Reads the same ConservarFocus field as GetProfileKeepFocusFlag, so both handlers return
		// the same value at any given moment.
		long result = ((ConservarFocus != 0) ? 1 : 0);
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CRefinarTaludesDlg* dialog)
	{
		AFX_MSGMAP* result = CRefinarTaludesDlgMessageMap();
		return result;
	}

	internal unsafe static void ConfirmRefineSlopes(CRefinarTaludesDlg* dialog)
	{
		// lhg runs before OnOK.
		lhg(dialog);
		// Closing happens only after lhg returns; if lhg throws, OnOK is never reached.
		OnOK((CDialog*)dialog);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CSeleccionarCapa* dialog)
	{
		AFX_MSGMAP* result = CSeleccionarCapaMessageMap();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CSeleccionarContorno* dialog)
	{
		AFX_MSGMAP* result = CSeleccionarContornoMessageMap();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CSeleccionarEstilo* dialog)
	{
		AFX_MSGMAP* result = CSeleccionarEstiloMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CSeleccionarEstiloBaseClass()
	{
		CRuntimeClass* result = CPropertyPageRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CSuavizarAvanzadas* dialog)
	{
		AFX_MSGMAP* result = CSuavizarAvanzadasMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CSuavizarAvanzadasBaseClass()
	{
		CRuntimeClass* result = CDialogExRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CSuavizarDlg* dialog)
	{
		AFX_MSGMAP* result = CSuavizarDlgMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CSuavizarDlgBaseClass()
	{
		CRuntimeClass* result = CPropertyPageRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CSuavizarGeneral* dialog)
	{
		AFX_MSGMAP* result = CSuavizarGeneralMessageMap();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CTaludesPoligonoDlg* dialog)
	{
		AFX_MSGMAP* result = CTaludesPoligonoDlgMessageMap();
		return result;
	}

	internal unsafe static void ConfirmSlopePolygon(CTaludesPoligonoDlg* dialog)
	{
		// lkr runs before OnOK.
		lkr(dialog);
		// Same order as ConfirmRefineSlopes: if lkr throws, OnOK is never reached.
		OnOK((CDialog*)dialog);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CTodosPropiedades* dialog)
	{
		AFX_MSGMAP* result = CTodosPropiedadesMessageMap();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CToolBarMDTDatos* toolBar)
	{
		AFX_MSGMAP* result = CToolBarMDTDatosMessageMap();
		return result;
	}

	internal unsafe static int LoadMenuResource(CMenu* menu, uint nIDResource)
	{
		// The resource id is cut to 16 bits for both AfxFindResourceHandle and LoadMenuW, so both
		// receive the same id. Attach then ties the loaded menu handle to menu, and its result is
		// returned.
		int result = Attach(menu, LoadMenuW(AfxFindResourceHandle((ulong)(ushort)nIDResource, 4L), (ulong)(ushort)nIDResource));
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CToolBarMDTDatosWnd* window)
	{
		AFX_MSGMAP* result = CToolBarMDTDatosWndMessageMap();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CTree* tree)
	{
		AFX_MSGMAP* result = CTreeMessageMap();
		return result;
	}

	internal unsafe static int EraseTreeBackground(CTree* tree, CDC* pDC)
	{
		// pDC is not drawn on, and the method returns 1 in every case.
		int result = 1;
		return result;
	}
}
