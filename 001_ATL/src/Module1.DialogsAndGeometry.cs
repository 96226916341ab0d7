/*
 * Supplies the MFC plumbing for the program's dialogs and windows, plus a set of plane-geometry,
 * clothoid and zone helpers. Each dialog type has a base-class accessor and a GetMessageMap. The
 * accessor returns the CRuntimeClass of CDialog, CDialogEx, CPropertyPage, CWnd or CHtmlView, and
 * GetMessageMap returns the type's static map. The handlers those maps reach mostly forward to one
 * Module1 routine and return 1. The geometry helpers take points as double pointers and measure
 * bearings in gradians, 400 to the circle. They share ComputeDistance, ComputeBearing and
 * ComputePolarPoint, and the status-returning ones give 5100 when a result is written and -5001
 * when the input is rejected.
 */
using Acad;
using AcDb;
using System;
using System.Runtime.InteropServices;
using d;
using Microsoft.VisualC;
using Microsoft.VisualC.MFC;
using ATL;
using c;

internal partial class Module1
{
	/// <summary>
	/// Reports CDialog as the parent in the MFC runtime-class chain, so IsKindOf checks on this
	/// dialog reach CDialog; the other BaseClass accessors below follow the same pattern, each with
	/// its own base.
	/// </summary>
	internal unsafe static CRuntimeClass* CVentanaCoordenadasDlgBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	/// <summary>
	/// The body is empty, so UpdateData moves no control data for this dialog in either direction;
	/// the other empty DoDataExchange overloads behave the same way.
	/// </summary>
	internal unsafe static void DoDataExchange(CVentanaCoordenadasDlg* self, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CVentanaCoordenadasDlg* self)
	{
		AFX_MSGMAP* result = Module1.CVentanaCoordenadasDlgMessageMap();
		return result;
	}

	/// <summary>
	/// The init and destroy handlers for this dialog have empty bodies, so those messages cause no
	/// action here.
	/// </summary>
	internal unsafe static void VentanaCoordenadasOnInit(CVentanaCoordenadasDlg* self)
	{
	}

	internal unsafe static void VentanaCoordenadasOnDestroy(CVentanaCoordenadasDlg* self)
	{
	}

	/// <summary>
	/// Command 61536 is routed to low; every other command goes to Default.
	/// </summary>
	internal unsafe static void VentanaCoordenadasOnCommand(CVentanaCoordenadasDlg* self, uint nID, long lParam)
	{
		if (nID == 61536u)
		{
			Module1.low(self);
		}
		else
		{
			Module1.Default((CWnd*)self);
		}
	}

	/// <summary>
	/// Ends the object through the CDialog overload of Destroy; the CAcercaDe and CAcercaDeTopoWin
	/// overloads do the same.
	/// </summary>
	internal unsafe static void Destroy(CVolumenModelosDlg* self)
	{
		Module1.Destroy((CDialog*)self);
	}

	internal unsafe static void DoDataExchange(CVolumenModelosDlg* self, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CVolumenModelosDlg* self)
	{
		AFX_MSGMAP* result = Module1.CVolumenModelosDlgMessageMap();
		return result;
	}

	internal unsafe static void Destroy(CAcercaDe* self)
	{
		Module1.Destroy((CDialog*)self);
	}

	internal unsafe static void DoDataExchange(CAcercaDe* self, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CAcercaDe* self)
	{
		AFX_MSGMAP* result = Module1.CAcercaDeMessageMap();
		return result;
	}

	/// <summary>
	/// Closing the box runs the CDialog OK path, so the dialog ends the same way as when OK is
	/// pressed; AcercaDeTopoWinOnClose does the same.
	/// </summary>
	internal unsafe static void AcercaDeOnClose(CAcercaDe* self)
	{
		Module1.OnOK((CDialog*)self);
	}

	internal unsafe static void AcercaDeOnCreate(CAcercaDe* self)
	{
	}

	internal unsafe static CRuntimeClass* CAcercaDeBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CAcercaDeInsteLUX* self, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CAcercaDeInsteLUX* self)
	{
		AFX_MSGMAP* result = Module1.CAcercaDeInsteLUXMessageMap();
		return result;
	}

	internal unsafe static void AcercaDeInsteLuxOnInit(CAcercaDeInsteLUX* self)
	{
	}

	internal unsafe static void Destroy(CAcercaDeTopoWin* self)
	{
		Module1.Destroy((CDialog*)self);
	}

	internal unsafe static void DoDataExchange(CAcercaDeTopoWin* self, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CAcercaDeTopoWin* self)
	{
		AFX_MSGMAP* result = Module1.CAcercaDeTopoWinMessageMap();
		return result;
	}

	internal unsafe static void AcercaDeTopoWinOnClose(CAcercaDeTopoWin* self)
	{
		Module1.OnOK((CDialog*)self);
	}

	internal unsafe static void AcercaDeTopoWinOnCreate(CAcercaDeTopoWin* self)
	{
	}

	internal unsafe static sbyte* strstr(sbyte* _Str, sbyte* _SubStr)
	{
		sbyte* result = CRuntime.strstr(_Str, _SubStr);
		return result;
	}

	/// <summary>
	/// Forwards to the CWnd Destroy overload on the non-client destroy, the last message a window
	/// receives; the pe and qo overloads do the same.
	/// </summary>
	internal unsafe static void OnNcDestroy(Microsoft.VisualC.MFC.nj* self)
	{
		Module1.Destroy((CWnd*)self);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CListaLineas* self)
	{
		AFX_MSGMAP* result = Module1.CListaLineasMessageMap();
		return result;
	}

	/// <summary>
	/// Answers 1 when the global ConservarFocus is nonzero and 0 otherwise, and ignores the message
	/// parameters. CMDTGetFocusFlag reads the same flag, so setting it changes the answer for both
	/// windows at once.
	/// </summary>
	internal unsafe static long ListaLineasGetFocusFlag(CListaLineas* self, ulong wParam, long lParam)
	{
		int focus;
		if (Module1.ConservarFocus != 0)
		{
			focus = 1;
		}
		else
		{
			focus = 0;
		}
		long result = focus;
		return result;
	}

	/// <summary>
	/// Each ListaLineasHandleCommand and ListaLineasHandleMessage handler calls exactly one routine
	/// with the list and returns 1, whatever that routine does; wParam and lParam are not passed
	/// on.
	/// </summary>
	internal unsafe static long ListaLineasHandleCommand1(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.ltx(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleCommand2(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.lud(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleCommand3(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.luf(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleCommand4(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.luk(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleCommand5(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.ltw(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleCommand6(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.luj(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleCommand7(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.lui(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleCommand8(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.lue(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleCommand9(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.lul(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleCommand10(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.lun(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleCommand11(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.lum(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleCommand12(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.lty(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleMessage1(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.lvf(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleMessage2(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.lvi(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleMessage3(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.lvg(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleMessage4(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.lvh(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleMessage5(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.lug(self);
		return 1L;
	}

	internal unsafe static long ListaLineasHandleMessage6(CListaLineas* self, ulong wParam, long lParam)
	{
		Module1.luh(self);
		return 1L;
	}

	/// <summary>
	/// The link argument is not read; the cleanup rests on AfxTryCleanup alone.
	/// </summary>
	internal unsafe static void ExceptionLinkCleanup(AFX_EXCEPTION_LINK* link)
	{
		Module1.AfxTryCleanup();
	}

	internal unsafe static char* wcsstr(char* _Str, char* _SubStr)
	{
		char* result = CRuntime.wcsstr(_Str, _SubStr);
		return result;
	}

	/// <summary>
	/// Stores the time value in the first 64 bits of the CTime and returns the same pointer, so the
	/// call can serve as an initializer.
	/// </summary>
	internal unsafe static ATL.CTime* CTimeSetValue(ATL.CTime* target, long time)
	{
		*(long*)target = time;
		return target;
	}

	internal unsafe static void OnNcDestroy(Microsoft.VisualC.MFC.pe* self)
	{
		Module1.Destroy((CWnd*)self);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTDlg* self)
	{
		AFX_MSGMAP* result = Module1.CMDTDlgMessageMap();
		return result;
	}

	/// <summary>
	/// Gives the same result as ListaLineasGetFocusFlag for the same value of ConservarFocus.
	/// </summary>
	internal unsafe static long CMDTGetFocusFlag(CMDTDlg* self, ulong wParam, long lParam)
	{
		int focus;
		if (Module1.ConservarFocus != 0)
		{
			focus = 1;
		}
		else
		{
			focus = 0;
		}
		long result = focus;
		return result;
	}

	internal unsafe static void CMDTOnCreate(CMDTDlg* self)
	{
	}

	internal unsafe static long CMDTHandleCommand(CMDTDlg* self, ulong wParam, long lParam)
	{
		Module1.lxp(self);
		return 1L;
	}

	/// <summary>
	/// This handler and CMDTHandleDestroyCommand both run maz, so either way in reaches the same
	/// routine.
	/// </summary>
	internal unsafe static void CMDTOnDestroy(CMDTDlg* self)
	{
		Module1.maz(self);
	}

	internal unsafe static long CMDTHandleDestroyCommand(CMDTDlg* self, ulong wParam, long lParam)
	{
		Module1.maz(self);
		return 1L;
	}

	internal unsafe static void CMDTOnInitDialog(CMDTDlg* self)
	{
	}

	/// <summary>
	/// lzo runs only when lParam is 0; a nonzero lParam is acknowledged with 1 and nothing else
	/// happens.
	/// </summary>
	internal unsafe static long CMDTHandleClose(CMDTDlg* self, ulong wParam, long lParam)
	{
		if (lParam == 0L)
		{
			Module1.lzo(self);
		}
		return 1L;
	}

	internal unsafe static long CMDTHandleRefresh(CMDTDlg* self, ulong wParam, long lParam)
	{
		Module1.mcn(self);
		return 1L;
	}

	internal unsafe static char* wcsrchr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		char* result = CRuntime.wcsrchr(_Str, _Ch);
		return result;
	}

	internal unsafe static CRuntimeClass* CImportarDatosTopograficosDlgBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CImportarDatosTopograficosDlg* self)
	{
		AFX_MSGMAP* result = Module1.CImportarDatosTopograficosDlgMessageMap();
		return result;
	}

	/// <summary>
	/// mdj runs before the button id is passed to MfcEndDialog. Button 3036 uses the same path.
	/// </summary>
	internal unsafe static void ImportarDatosHandleButton3035(CImportarDatosTopograficosDlg* self)
	{
		Module1.mdj(self);
		Module1.MfcEndDialog((CDialog*)self, 3035);
	}

	internal unsafe static void ImportarDatosHandleButton3036(CImportarDatosTopograficosDlg* self)
	{
		Module1.mdj(self);
		Module1.MfcEndDialog((CDialog*)self, 3036);
	}

	/// <summary>
	/// CInfoConfigurar reports CDialogEx as its base, and the three numbered CInfoConfigurar types
	/// report CPropertyPage, unlike the CDialog-based dialogs around them.
	/// </summary>
	internal unsafe static CRuntimeClass* CInfoConfigurarBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogExRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CInfoConfigurar* self)
	{
		AFX_MSGMAP* result = Module1.CInfoConfigurarMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CInfoConfigurar1BaseClass()
	{
		CRuntimeClass* result = Module1.CPropertyPageRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CInfoConfigurar1* self, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CInfoConfigurar1* self)
	{
		AFX_MSGMAP* result = Module1.CInfoConfigurar1MessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CInfoConfigurar2BaseClass()
	{
		CRuntimeClass* result = Module1.CPropertyPageRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CInfoConfigurar2* self, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CInfoConfigurar2* self)
	{
		AFX_MSGMAP* result = Module1.CInfoConfigurar2MessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CInfoConfigurar3BaseClass()
	{
		CRuntimeClass* result = Module1.CPropertyPageRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CInfoConfigurar3* self, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CInfoConfigurar3* self)
	{
		AFX_MSGMAP* result = Module1.CInfoConfigurar3MessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CInfoCrearKMLCurvadoBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CInfoCrearKMLCurvado* self, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CInfoCrearKMLCurvado* self)
	{
		AFX_MSGMAP* result = Module1.CInfoCrearKMLCurvadoMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CinfoCrearKMLPuntosBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CinfoCrearKMLPuntos* self, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CinfoCrearKMLPuntos* self)
	{
		AFX_MSGMAP* result = Module1.CinfoCrearKMLPuntosMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CInfoCrearKMLTriangulacionBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CInfoCrearKMLTriangulacion* self, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CInfoCrearKMLTriangulacion* self)
	{
		AFX_MSGMAP* result = Module1.CInfoCrearKMLTriangulacionMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CInfoDibujarParchesDlgBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CInfoDibujarParchesDlg* self, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CInfoDibujarParchesDlg* self)
	{
		AFX_MSGMAP* result = Module1.CInfoDibujarParchesDlgMessageMap();
		return result;
	}

	internal unsafe static void InfoDibujarParchesOnInitDialog(CInfoDibujarParchesDlg* self)
	{
	}

	internal unsafe static CRuntimeClass* CInfoDirectoriosDlgBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CInfoDirectoriosDlg* self)
	{
		AFX_MSGMAP* result = Module1.CInfoDirectoriosDlgMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CInfoGeoreferenciarBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CInfoGeoreferenciar* self, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CInfoGeoreferenciar* self)
	{
		AFX_MSGMAP* result = Module1.CInfoGeoreferenciarMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CInfoHusosDlgBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CInfoHusosDlg* self, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CInfoHusosDlg* self)
	{
		AFX_MSGMAP* result = Module1.CInfoHusosDlgMessageMap();
		return result;
	}

	/// <summary>
	/// Runs the CDialog initialization first, so the base class has finished its setup before
	/// TraducirVentana works on the window. It then returns 1; in MFC a nonzero result lets the
	/// system give focus to the first control.
	/// </summary>
	internal unsafe static int OnInitDialog(CInfoHusosDlg* self)
	{
		Module1.OnInitDialog((CDialog*)self);
		Module1.TraducirVentana((CDialog*)self);
		int result = 1;
		return result;
	}

	internal unsafe static CRuntimeClass* CInfoMundoDlgBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void OnNcDestroy(Microsoft.VisualC.MFC.qo* self)
	{
		Module1.Destroy((CWnd*)self);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CInfoMundoDlg* self)
	{
		AFX_MSGMAP* result = Module1.CInfoMundoDlgMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CMDTConfigurarDatosElipsoideBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	internal unsafe static void DoDataExchange(CMDTConfigurarDatosElipsoide* self, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CMDTConfigurarDatosElipsoide* self)
	{
		AFX_MSGMAP* result = Module1.CMDTConfigurarDatosElipsoideMessageMap();
		return result;
	}

	/// <summary>
	/// The seccion and linea arguments are unused; success depends only on LoadString loading nID.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LeeString(uint nID, ATL.CString* str, int seccion, int linea)
	{
		bool loaded;
		if (Module1.LoadString(str, nID) == 0)
		{
			loaded = false;
		}
		else
		{
			loaded = true;
		}
		return loaded;
	}

	internal unsafe static void ExceptionDelete(CException* e)
	{
		Module1.DeleteException((CObject*)e);
	}

	internal unsafe static CRuntimeClass* CLibSeleccionarColorDlgBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CLibSeleccionarColorDlg* self)
	{
		AFX_MSGMAP* result = Module1.CLibSeleccionarColorDlgMessageMap();
		return result;
	}

	/// <summary>
	/// CLibCuadroColor and CLibSeleccionarColor report CWnd, so they sit in the runtime-class chain
	/// as plain windows, not dialogs.
	/// </summary>
	internal unsafe static CRuntimeClass* CLibCuadroColorBaseClass()
	{
		CRuntimeClass* result = Module1.CWndRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CLibCuadroColor* self)
	{
		AFX_MSGMAP* result = Module1.CLibCuadroColorMessageMap();
		return result;
	}

	/// <summary>
	/// Resets the structure through ResetConfiguracion and returns the same pointer, so the call
	/// acts as the constructor for _MDTCONFIGURACION.
	/// </summary>
	internal unsafe static _MDTCONFIGURACION* MdtConfiguracionInit(_MDTCONFIGURACION* config)
	{
		Module1.ResetConfiguracion(config);
		return config;
	}

	internal unsafe static sbyte* strrchr(sbyte* _Str, int _Ch)
	{
		sbyte* result = CRuntime.strrchr(_Str, _Ch);
		return result;
	}

	internal unsafe static void* AllocateMemory(ulong size)
	{
		void* result = Module1.HostAllocate(size);
		return result;
	}

	/// <summary>
	/// A null pointer never reaches HostFree.
	/// </summary>
	internal unsafe static void FreeMemory(void* p)
	{
		if (p != null)
		{
			Module1.HostFree(p);
		}
	}

	internal unsafe static AcDbSymbolUtilities.Services* acdbSymUtil()
	{
		AcDbSymbolUtilities.Services* result = Module1.SymbolUtilitiesServices();
		return result;
	}

	/// <summary>
	/// The first 64-bit field is a native handle. Zero means none held, so DeleteArray is skipped.
	/// </summary>
	internal unsafe static void ReleaseArray(dd* self)
	{
		ulong handle = (ulong)(*(long*)self);
		if (handle != 0uL)
		{
			Module1.DeleteArray(handle);
		}
	}

	/// <summary>
	/// Follows the same rule as the dd overload; the Point3dArray and pf overloads below do the
	/// same.
	/// </summary>
	internal unsafe static void ReleaseArray(rm* self)
	{
		ulong handle = (ulong)(*(long*)self);
		if (handle != 0uL)
		{
			Module1.DeleteArray(handle);
		}
	}

	internal unsafe static void ReleaseArray(Point3dArray* self)
	{
		ulong handle = (ulong)(*(long*)self);
		if (handle != 0uL)
		{
			Module1.DeleteArray(handle);
		}
	}

	internal unsafe static void ReleaseArray(pf* self)
	{
		ulong handle = (ulong)(*(long*)self);
		if (handle != 0uL)
		{
			Module1.DeleteArray(handle);
		}
	}

	/// <summary>
	/// The 256 passed is the buffer's length, and strcpy_s needs room for the terminator within it,
	/// so at most 255 characters fit. The strcpy_s error code is returned, 0 on success.
	/// </summary>
	internal unsafe static int CopyStringTo256(d.CharArray256* _Dest, sbyte* _Source)
	{
		return Module1.strcpy_s((sbyte*)_Dest, 256uL, _Source);
	}

	/// <summary>
	/// Passing the AcDb3dPolylineVertex class descriptor has acdbOpenAcDbObject open the id for
	/// that class. The mode and openErased come from the caller, and the status is returned
	/// unchanged, so callers check it before using *pObj. The other Open helpers differ only in the
	/// descriptor.
	/// </summary>
	internal unsafe static Acad.ErrorStatus OpenPolyline3dVertex(AcDb3dPolylineVertex** pObj, AcDbObjectId id, AcDb.OpenMode mode, [MarshalAs(UnmanagedType.U1)] bool openErased)
	{
		Acad.ErrorStatus result = Module1.acdbOpenAcDbObject((AcDbObject**)pObj, id, mode, Module1.AcDb3dPolylineVertexDesc(), openErased);
		return result;
	}

	internal unsafe static Acad.ErrorStatus OpenPolyline2dVertex(AcDb2dVertex** pObj, AcDbObjectId id, AcDb.OpenMode mode, [MarshalAs(UnmanagedType.U1)] bool openErased)
	{
		Acad.ErrorStatus result = Module1.acdbOpenAcDbObject((AcDbObject**)pObj, id, mode, Module1.AcDb2dVertexDesc(), openErased);
		return result;
	}

	internal unsafe static CRuntimeClass* CLibMensajesBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CLibMensajes* self)
	{
		AFX_MSGMAP* result = Module1.CLibMensajesMessageMap();
		return result;
	}

	internal unsafe static int OnInitDialog(CLibMensajes* self)
	{
		Module1.OnInitDialog((CDialog*)self);
		Module1.LibTraducirVentana((CDialog*)self);
		return 1;
	}

	/// <summary>
	/// Compares the two halves of the cross product of p0→p1 and p0→p2 to find the side of p2: 1
	/// when cross1 is larger, -1 when it is smaller. Example: p0(0,0), p1(1,0), p2(0,1) give cross1
	/// = 1·1 = 1 and cross2 = 0, so 1, the counterclockwise side with y up.
	/// </summary>
	internal unsafe static int ComputeOrientation(CPMath* self, double p0X, double p0Y, double p1X, double p1Y, double p2X, double p2Y)
	{
		double dx1 = p1X - p0X;
		double dy1 = p1Y - p0Y;
		double dx2 = p2X - p0X;
		double dy2 = p2Y - p0Y;
		double cross1 = dy2 * dx1;
		double cross2 = dx2 * dy1;
		int result;
		if (cross1 > cross2)
		{
			result = 1;
		}
		else
		{
			if (cross1 < cross2)
			{
				result = -1;
			}
			else
			{
				// Collinear case: an opposite sign on either axis means p2 is on the far side of
				// p0 from p1, also on a purely horizontal or vertical line.
				if (dx2 * dx1 < 0.0 || dy2 * dy1 < 0.0)
				{
					result = -1;
				}
				else
				{
					// When p2 lies on the same side of p0 as p1, the squared lengths decide. With
					// p0(0,0) and p1(1,0): p2(2,0) gives 1 < 4, so 1; p2(0.5,0) gives 1 < 0.25,
					// false, so 0; p2(1,0) also gives 0.
					if (dy1 * dy1 + dx1 * dx1 < dy2 * dy2 + dx2 * dx2)
					{
						result = 1;
					}
					else
					{
						result = 0;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the interior angle at p0 in gradians, found from the three side lengths by the law
	/// of cosines, and returns 0 when any side is shorter than 0.001. Example: p0(0,0), p1(3,0),
	/// p2(0,4) give sides 3, 4 and 5, so (9 + 16 - 25) / 24 = 0, acos 0 = pi/2, which gives 100.
	/// </summary>
	internal unsafe static double ComputeTriangleAngle(CGeometria* self, double* p0, double* p1, double* p2)
	{
		double result;
		double distance12 = Module1.ComputeDistance(self, p1, p2);
		double distance02 = Module1.ComputeDistance(self, p0, p2);
		double distance01 = Module1.ComputeDistance(self, p0, p1);
		if (distance12 < 0.001 || distance02 < 0.001 || distance01 < 0.001)
		{
			result = 0.0;
		}
		else
		{
			// Math.Acos(0.0)*2 is pi, so *200/pi converts radians to gradians. Rounding can push
			// the cosine of collinear points slightly past +/-1, so it is held to [-1, 1].
			result = Math.Acos(Math.Max(-1.0, Math.Min(1.0, (distance01 * distance01 + distance02 * distance02 - distance12 * distance12) / (distance02 * 2.0 * distance01)))) * 200.0 / (Math.Acos(0.0) * 2.0);
		}
		return result;
	}

	/// <summary>
	/// True when the distance from p0A to p0B lies strictly inside |px| ± precision; the sign of px
	/// is dropped. Example: distance 5.0, px -5.0005, precision 0.001 give 5.001 &gt; 5.0005 and
	/// 4.999 &lt; 5.0005, so true. A precision of 0 never gives true, because both strict tests
	/// cannot hold at once.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsDistanceEqual(CGeometria* self, double* p0A, double px, double* p0B, double precision)
	{
		bool equal;
		double distance = Module1.ComputeDistance(self, p0A, p0B);
		double target = Math.Abs(px);
		if (distance + precision > target && distance - precision < target)
		{
			equal = true;
		}
		else
		{
			equal = false;
		}
		return equal;
	}

	/// <summary>
	/// Requires the IsCollinear test first, then checks that p2 splits p0-p1: |p2p0| + |p2p1| must equal
	/// |p0p1| within precision. Example: p0(0,0), p1(10,0), p2(4,0) gives 6 + 4 = 10.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsPointBetween(CGeometria* self, double* p0, double* p1, double* p2, double precision)
	{
		bool result;
		if (Module1.IsCollinear(self, p0, p1, p2, precision) == 0)
		{
			result = false;
		}
		else
		{
			double distance20 = Module1.ComputeDistance(self, p2, p0);
			double distance21 = Module1.ComputeDistance(self, p2, p1);
			double distance01 = Module1.ComputeDistance(self, p0, p1);
			double sum = distance21 + distance20;
			// The band is strict on both sides, so a precision of 0 returns false here even for an
			// exact split.
			if (sum + precision > distance01 && sum - precision < distance01)
			{
				result = true;
			}
			else
			{
				result = false;
			}
		}
		return result;
	}

	/// <summary>
	/// Tries the six orderings of p0, p1 and p2 in a fixed order and hands the first one for which
	/// mya returns false to myb, which gets ret_distancia and whose return becomes ret_acimut; the
	/// result is then 5100. If all six are turned down, ret_acimut stays -1, -5001 is returned and
	/// ret_distancia is left as the caller set it.
	/// </summary>
	internal unsafe static short ClassifyTriangleArcs(CGeometria* self, double* p0, double* p1, double* p2, double* ret_distancia, double* ret_acimut)
	{
		short result;
		*ret_acimut = -1.0;
		if (!Module1.mya(self, p0, p1, p2))
		{
			*ret_acimut = Module1.myb(self, ret_distancia, p0, p1, p2);
			result = 5100;
		}
		else
		{
			if (!Module1.mya(self, p0, p2, p1))
			{
				*ret_acimut = Module1.myb(self, ret_distancia, p0, p2, p1);
				result = 5100;
			}
			else
			{
				if (!Module1.mya(self, p1, p0, p2))
				{
					*ret_acimut = Module1.myb(self, ret_distancia, p1, p0, p2);
					result = 5100;
				}
				else
				{
					if (!Module1.mya(self, p1, p2, p0))
					{
						*ret_acimut = Module1.myb(self, ret_distancia, p1, p2, p0);
						result = 5100;
					}
					else
					{
						if (!Module1.mya(self, p2, p1, p0))
						{
							*ret_acimut = Module1.myb(self, ret_distancia, p2, p1, p0);
							result = 5100;
						}
						else
						{
							if (!Module1.mya(self, p2, p0, p1))
							{
								*ret_acimut = Module1.myb(self, ret_distancia, p2, p0, p1);
								result = 5100;
							}
							else
							{
								*ret_acimut = -1.0;
								result = -5001;
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Turns the bearing Ao a quarter circle, +100 gradians for positive Lo and -100 for negative,
	/// and wraps it into [0, 400). It then passes P2, P1, |Lo| and that bearing to
	/// ComputePolarPoint. Example: Ao 350 with Lo 5 gives 450, which wraps to 50; Ao 30 with Lo -5
	/// gives -70, which becomes 330, and Lo becomes 5. A Lo of exactly 0 returns -5001 before any
	/// point is touched.
	/// </summary>
	internal unsafe static short ComputePerpendicularPoint(CGeometria* self, double Lo, double* P1, double Ao, double* P2)
	{
		short result;
		if (Lo == 0.0)
		{
			result = -5001;
		}
		else
		{
			double acimut;
			if (Lo < 0.0)
			{
				acimut = Ao - 100.0;
				if (acimut < 0.0)
				{
					acimut = acimut + 400.0;
				}
				Lo *= -1.0;
			}
			else
			{
				acimut = Ao + 100.0;
				if (acimut >= 400.0)
				{
					acimut = acimut - 400.0;
				}
			}
			Module1.ComputePolarPoint(self, P2, P1, Lo, acimut);
			result = 5100;
		}
		return result;
	}

	/// <summary>
	/// Takes |Lo| as the radius and |Angulo| as the arc measure. The result is the point at
	/// distance |Lo| from Pa whose bearing is the chord bearing Pa→Pb turned by offset. Flipping
	/// the sign of Lo, or moving |Angulo|/|Lo| across pi, turns the other way and mirrors the point
	/// across the chord. A Lo of 0, or Pa and Pb closer than 0.001, returns -5001.
	/// </summary>
	internal unsafe static short ComputeArcCenter(CGeometria* self, double Lo, double Angulo, double* Pa, double* Pb, double* P1)
	{
		short result;
		if (Lo == 0.0)
		{
			result = -5001;
		}
		else
		{
			double length = Lo;
			if (Lo < 0.0)
			{
				length = Lo * -1.0;
			}
			double angle = Angulo;
			if (Angulo < 0.0)
			{
				angle = Angulo * -1.0;
			}
			double chord = Module1.ComputeDistance(self, Pa, Pb);
			if (chord < 0.001)
			{
				result = -5001;
			}
			else
			{
				// pi comes from acos(0)·2, the same way the other gradian conversions here get it.
				double pi = Math.Acos(0.0) * 2.0;
				// A chord at most 0.001 over 2|Lo| (a half circle, after rounding) is taken as 2|Lo|.
				// A longer chord makes the ratio above 1, Acos returns NaN and so does the
				// resulting point. Example: chord 10 with Lo 10 gives acos(0.5) = 66.67 gradians.
				if (chord > length * 2.0 && chord < length * 2.0 + 0.001)
				{
					chord = length * 2.0;
				}
				double offset = Math.Acos(chord / (length * 2.0)) * 200.0 / pi;
				double acimut;
				// The quotient is compared with pi in radians. Above it, a positive Lo subtracts
				// the offset; at or below it, a positive Lo adds it; a negative Lo reverses both.
				if (angle / length > pi)
				{
					if (Lo > 0.0)
					{
						acimut = Module1.ComputeBearing(self, Pa, Pb) - offset;
					}
					else
					{
						acimut = Module1.ComputeBearing(self, Pa, Pb) + offset;
					}
				}
				else
				{
					if (Lo > 0.0)
					{
						acimut = Module1.ComputeBearing(self, Pa, Pb) + offset;
					}
					else
					{
						acimut = Module1.ComputeBearing(self, Pa, Pb) - offset;
					}
				}
				// offset lies between 0 and 100 gradians because the ratio here is between 0 and
				// 1, so for a chord bearing in [0, 400) a single 400 step each way brings acimut
				// back into range.
				if (acimut < 0.0)
				{
					acimut = acimut + 400.0;
				}
				if (acimut >= 400.0)
				{
					acimut = acimut - 400.0;
				}
				Module1.ComputePolarPoint(self, P1, Pa, length, acimut);
				result = 5100;
			}
		}
		return result;
	}

	/// <summary>
	/// Writes to R the bearing P1→P2 turned a quarter circle, +100 gradians for positive Lo and
	/// -100 for negative, then wrapped into [0, 400). Only the sign of Lo matters; 0 returns -5001
	/// and leaves R untouched. Example: bearing 350 with Lo 2 gives 450, which becomes 50.
	/// </summary>
	internal unsafe static short ComputePerpendicularBearing(CGeometria* self, double* P1, double Lo, double* P2, double* R)
	{
		short result;
		if (Lo == 0.0)
		{
			result = -5001;
		}
		else
		{
			double offset;
			if (Lo > 0.0)
			{
				offset = 100.0;
			}
			else
			{
				offset = -100.0;
			}
			double acimut = Module1.ComputeBearing(self, P1, P2) + offset;
			*R = acimut;
			if (acimut < 0.0)
			{
				*R = acimut + 400.0;
			}
			// The upper check rereads *R, so it sees the value after the lower wrap; both checks
			// run in turn.
			double current = *R;
			if (current >= 400.0)
			{
				*R = current - 400.0;
			}
			result = 5100;
		}
		return result;
	}

	/// <summary>
	/// Treats |A|/|D| as an angle in radians, converts it to gradians and turns the bearing Pb→Pa
	/// by it, adding for positive D and subtracting otherwise. The point then comes from
	/// ComputePolarPoint with P1, Pb, |D| and that bearing. Example: A 15.708 with D 10 gives a
	/// ratio of 1.5708, which is 100 gradians, so bearing 350 becomes 450 and wraps to 50. Only the
	/// direction that was moved is wrapped, and only once. Every path returns 5100.
	/// </summary>
	internal unsafe static short ComputePointAlongArc(CGeometria* self, double* Pa, double A, double D, double* Pb, double* P1)
	{
		double length = A;
		double distance = D;
		if (A < 0.0)
		{
			length = A * -1.0;
		}
		if (D < 0.0)
		{
			distance = D * -1.0;
		}
		double ratio = length / distance;
		double acimut;
		if (D > 0.0)
		{
			acimut = Module1.ComputeBearing(self, Pb, Pa) + ratio * 200.0 / (Math.Acos(0.0) * 2.0);
			if (acimut >= 400.0)
			{
				acimut = acimut - 400.0;
			}
		}
		else
		{
			acimut = Module1.ComputeBearing(self, Pb, Pa) - ratio * 200.0 / (Math.Acos(0.0) * 2.0);
			if (acimut < 0.0)
			{
				acimut = acimut + 400.0;
			}
		}
		Module1.ComputePolarPoint(self, P1, Pb, distance, acimut);
		return 5100;
	}

	/// <summary>
	/// Raises _X to an integer power by repeated squaring, multiplying _X into product for each set
	/// bit of |_Y|, lowest bit first. Example 3^5: 5 is binary 101, so product takes 3, _X squares
	/// to 9 and then 81, and the top bit multiplies in 81, giving 243. A _Y of 0 leaves product at
	/// 1, and a negative _Y returns the reciprocal.
	/// </summary>
	internal static double PowerDouble(double _X, int _Y)
	{
		uint exponent;
		if (_Y >= 0)
		{
			exponent = (uint)_Y;
		}
		else
		{
			// Negating as unsigned gives the magnitude even for int.MinValue, whose 2147483648
			// does not fit in an int.
			exponent = (uint)(-(uint)_Y);
		}
		double product = 1.0;
		for (; ; )
		{
			if ((exponent & 1u) != 0u)
			{
				product *= _X;
			}
			// Squaring comes after the exit check, so _X is not squared again once the last needed
			// bit is used.
			exponent >>= 1;
			if (exponent == 0u)
			{
				break;
			}
			_X *= _X;
		}
		double result;
		if (_Y < 0)
		{
			result = 1.0 / product;
		}
		else
		{
			result = product;
		}
		return result;
	}

	/// <summary>
	/// Splits M into bands 6 wide, numbered upward from 31 at 0 and downward from 30 below 0. The
	/// int cast truncates toward zero, which is why negative values add 30: M 3 gives 0 + 31 = 31,
	/// M -3 gives 0 + 30 = 30, and M -9 gives -1 + 30 = 29.
	/// </summary>
	internal unsafe static short ComputeUtmZone(CGeoUTM* self, double M)
	{
		int zone;
		if (M >= 0.0)
		{
			zone = (short)((int)(M / 6.0) + 31);
		}
		else
		{
			zone = (short)((int)(M / 6.0) + 30);
		}
		return (short)zone;
	}

	internal unsafe static int __insecure_vsprintf(sbyte* _Dest, sbyte* _Format, sbyte* _ArgList)
	{
		return Module1.vsprintf(_Dest, _Format, _ArgList);
	}

	/// <summary>
	/// Nothing is initialized: the pointer comes back unchanged, and the matching Destroy is empty.
	/// </summary>
	internal unsafe static CFechaHora* InitCFechaHora(CFechaHora* self)
	{
		return self;
	}

	internal unsafe static void Destroy(CFechaHora* self)
	{
	}

	internal unsafe static int __insecure__vsnprintf(sbyte* _Dest, ulong _Count, sbyte* _Format, sbyte* _ArgList)
	{
		return Module1._vsnprintf(_Dest, _Count, _Format, _ArgList);
	}

	/// <summary>
	/// Both reactor Destroy overloads run the AcRxObject destructor on the same pointer, cast to
	/// its AcRxObject base.
	/// </summary>
	internal unsafe static void Destroy(AcRxEventReactor* self)
	{
		Module1.AcRxObjectDestructor((AcRxObject*)self);
	}

	internal unsafe static void Destroy(AcEditorReactor* self)
	{
		Module1.AcRxObjectDestructor((AcRxObject*)self);
	}

	/// <summary>
	/// Compares the stub pointers held in the first 64 bits of each id through c5ObjIdIsEqualTo and
	/// inverts the answer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ObjectIdsNotEqual(AcDbObjectId* id1, AcDbObjectId* id2)
	{
		AcDbStub* stub2 = (AcDbStub*)(*(long*)id2);
		return !Module1.c5ObjIdIsEqualTo((AcDbStub*)(*(long*)id1), stub2);
	}

	internal unsafe static CImportarFicherosShapeDbf* InitCImportarFicherosShapeDbf(CImportarFicherosShapeDbf* self)
	{
		return self;
	}

	internal unsafe static CRuntimeClass* CLibConfigurarImportarFicheroShapeDbfBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CLibConfigurarImportarFicheroShapeDbf* self)
	{
		AFX_MSGMAP* result = Module1.CLibConfigurarImportarFicheroShapeDbfMessageMap();
		return result;
	}

	/// <summary>
	/// FillControls runs after CDialog's initialization has completed, and the method returns 1.
	/// </summary>
	internal unsafe static int OnInitDialog(CLibConfigurarImportarFicheroShapeDbf* self)
	{
		Module1.OnInitDialog((CDialog*)self);
		Module1.FillControls(self);
		return 1;
	}

	/// <summary>
	/// SaveControls runs before the base OnOK, which in MFC ends the dialog, so the controls are
	/// read while the dialog is still open.
	/// </summary>
	internal unsafe static void OnOK(CLibConfigurarImportarFicheroShapeDbf* self)
	{
		Module1.SaveControls(self);
		Module1.OnOK((CDialog*)self);
	}

	/// <summary>
	/// strcat_s counts the text already in the buffer against the 256 limit, so the joined text and
	/// its terminator must fit in 256 bytes.
	/// </summary>
	internal unsafe static int AppendStringTo256(d.CharArray256* _Dest, sbyte* _Source)
	{
		return Module1.strcat_s((sbyte*)_Dest, 256uL, _Source);
	}

	internal unsafe static Acad.ErrorStatus OpenBlockTableRecordForRead(AcDbBlockTableRecord** pObj, AcDbObjectId id, AcDb.OpenMode mode, [MarshalAs(UnmanagedType.U1)] bool openErased)
	{
		Acad.ErrorStatus result = Module1.acdbOpenAcDbObject((AcDbObject**)pObj, id, mode, Module1.AcDbBlockTableRecordDesc(), openErased);
		return result;
	}

	/// <summary>
	/// Works like CopyStringTo256 with a 50-byte limit, so at most 49 characters fit.
	/// </summary>
	internal unsafe static int CopyStringTo50(d.CharArray50* _Dest, sbyte* _Source)
	{
		return Module1.strcpy_s((sbyte*)_Dest, 50uL, _Source);
	}

	internal unsafe static Acad.ErrorStatus OpenAttributeForRead(AcDbAttribute** pObj, AcDbObjectId id, AcDb.OpenMode mode, [MarshalAs(UnmanagedType.U1)] bool openErased)
	{
		Acad.ErrorStatus result = Module1.acdbOpenAcDbObject((AcDbObject**)pObj, id, mode, Module1.AcDbAttributeDesc(), openErased);
		return result;
	}

	/// <summary>
	/// Uses a 15-byte limit, so at most 14 characters fit.
	/// </summary>
	internal unsafe static int CopyStringTo15(d.CharArray15* _Dest, sbyte* _Source)
	{
		return Module1.strcpy_s((sbyte*)_Dest, 15uL, _Source);
	}

	internal unsafe static CRuntimeClass* CLibImportarExportarDlgBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CLibImportarExportarDlg* self)
	{
		AFX_MSGMAP* result = Module1.CLibImportarExportarDlgMessageMap();
		return result;
	}

	internal unsafe static void LibImportarExportarOnInit(CLibImportarExportarDlg* self)
	{
		Module1.nfp(self);
	}

	/// <summary>
	/// Both getters return the constant 5100 without reading the dialog.
	/// </summary>
	internal unsafe static short LibImportarExportarGetStatus(CLibImportarExportarDlg* self)
	{
		return 5100;
	}

	internal unsafe static short LibImportarExportarGetResult(CLibImportarExportarDlg* self)
	{
		return 5100;
	}

	/// <summary>
	/// CInternet reports CHtmlView as its base.
	/// </summary>
	internal unsafe static CRuntimeClass* CInternetBaseClass()
	{
		CRuntimeClass* result = Module1.CHtmlViewRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CInternet* self)
	{
		AFX_MSGMAP* result = Module1.CInternetMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CSepararPuntosIgualesDlgBaseClass()
	{
		CRuntimeClass* result = Module1.CDialogRuntimeClass();
		return result;
	}

	/// <summary>
	/// Unlike the empty DoDataExchange bodies above, this one passes pDX on to the CWnd overload.
	/// </summary>
	internal unsafe static void DoDataExchange(CSepararPuntosIgualesDlg* self, CDataExchange* pDX)
	{
		Module1.DoDataExchange((CWnd*)self, pDX);
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CSepararPuntosIgualesDlg* self)
	{
		AFX_MSGMAP* result = Module1.CSepararPuntosIgualesDlgMessageMap();
		return result;
	}

	internal unsafe static CRuntimeClass* CLibSeleccionarColorBaseClass()
	{
		CRuntimeClass* result = Module1.CWndRuntimeClass();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CLibSeleccionarColor* self)
	{
		AFX_MSGMAP* result = Module1.CLibSeleccionarColorMessageMap();
		return result;
	}

	/// <summary>
	/// Sums six alternating terms of a power series in Le, with factor = 2·R·Ao in the
	/// denominators. A zero factor is replaced by 0.001 so no division by zero occurs, and an Le of
	/// 0 returns 0 at once. With Ao equal to Le, as ClotoideSolveCoordinates passes it, the terms
	/// are the usual clothoid expansion. Example: Le 10, R 100, Ao 10 give factor 2000, so X ≈ 10 -
	/// 100000 / (4000000·10) = 9.9975.
	/// </summary>
	internal unsafe static double ClotoideSeriesX(CClotoide* self, double Le, double R, double Ao)
	{
		if (Le == 0.0)
		{
			return 0.0;
		}
		double factor;
		double product = R * 2.0 * Ao;
		if (product == 0.0)
		{
			factor = 0.001;
		}
		else
		{
			factor = product;
		}
		return Le - Math.Pow(Le, 5.0) / (Math.Pow(factor, 2.0) * 10.0) + Math.Pow(Le, 9.0) / (Math.Pow(factor, 4.0) * 216.0) - Math.Pow(Le, 13.0) / (Math.Pow(factor, 6.0) * 9360.0) + Math.Pow(Le, 17.0) / (Math.Pow(factor, 8.0) * 685440.0) - Math.Pow(Le, 21.0) / (Math.Pow(factor, 10.0) * 76204800.0);
	}

	/// <summary>
	/// Uses the same factor rule with odd powers from Le^3 up. The same example gives Y ≈ 1000 /
	/// 6000 - 10^7 / (8·10^9·42) ≈ 0.16664.
	/// </summary>
	internal unsafe static double ClotoideSeriesY(CClotoide* self, double Le, double R, double Ao)
	{
		if (Le == 0.0)
		{
			return 0.0;
		}
		double factor;
		double product = R * 2.0 * Ao;
		if (product == 0.0)
		{
			factor = 0.001;
		}
		else
		{
			factor = product;
		}
		return Math.Pow(Le, 3.0) / (factor * 3.0) - Math.Pow(Le, 7.0) / (Math.Pow(factor, 3.0) * 42.0) + Math.Pow(Le, 11.0) / (Math.Pow(factor, 5.0) * 1320.0) - Math.Pow(Le, 15.0) / (Math.Pow(factor, 7.0) * 75600.0) + Math.Pow(Le, 19.0) / (Math.Pow(factor, 9.0) * 6894720.0) - Math.Pow(Le, 23.0) / (Math.Pow(factor, 11.0) * 918086400.0);
	}

	/// <summary>
	/// Works on |Le| and |R|, takes the parameter as sqrt(Le·R), or 0.0001 when that product is 0,
	/// and gets Xo and Yo from the two series. The angle Le²/(2·parameter²) is Le/(2R) in radians;
	/// 1E-06 replaces 0 so the sine and tangent divisions stay finite. Example: Le 10, R 100 give
	/// angle 0.05, Xf ≈ 4.9996, Yf ≈ 0.0417, Ltg ≈ 3.334 and Atf ≈ 6.667, and Ao1 leaves as about
	/// 3.183 gradians. The method always returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ClotoideSolveCoordinates(CClotoide* self, double Le, double R, double* Xo, double* Yo, double* Ao1, double* Xf, double* Yf, double* Atf, double* Ltg)
	{
		R = Math.Abs(R);
		Le = Math.Abs(Le);
		double product = Le * R;
		double parameter;
		if (product == 0.0)
		{
			parameter = 0.0001;
		}
		else
		{
			parameter = Math.Sqrt(product);
		}
		*Xo = Module1.ClotoideSeriesX(self, Le, R, Le);
		*Yo = Module1.ClotoideSeriesY(self, Le, R, Le);
		double angle = Le * 0.5 / parameter * Le / parameter;
		*Ao1 = angle;
		if (angle == 0.0)
		{
			*Ao1 = 1E-06;
		}
		*Xf = *Xo - Math.Sin(*Ao1) * R;
		*Yf = (Math.Cos(*Ao1) - 1.0) * R + *Yo;
		*Ltg = *Yo / Math.Sin(*Ao1);
		*Atf = *Xo - *Yo / Math.Tan(*Ao1);
		*Ao1 = 200.0 / (Math.Acos(0.0) * 2.0) * *Ao1;
		return true;
	}

	/// <summary>
	/// Returns 1 when P is on or to the left of each directed edge B→C, C→A and A→B, judged by the
	/// sign of each cross product. With y up, that means inside or on the border of a
	/// counterclockwise A, B, C; a clockwise order returns 0 for interior points. Example: A(0,0),
	/// B(4,0), C(0,4), P(1,1) give products 8, 4 and 4, so 1.
	/// </summary>
	internal unsafe static int PointInTriangle(CTriPol* self, double Ax, double Ay, double Bx, double By, double Cx, double Cy, double Px, double Py)
	{
		int result;
		if ((Cx - Bx) * (Py - By) - (Px - Bx) * (Cy - By) >= 0.0 && (Ax - Cx) * (Py - Cy) - (Ay - Cy) * (Px - Cx) >= 0.0 && (Bx - Ax) * (Py - Ay) - (By - Ay) * (Px - Ax) >= 0.0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// The drawable gets fixed answers: a geometry type here, 0 from rollover hit testing and no
	/// logical viewport flags.
	/// </summary>
	internal unsafe static AcGiDrawable.DrawableType GetDrawableType(AcGiDrawable* self)
	{
		return AcGiDrawable.DrawableType.kGeometry;
	}

	internal unsafe static int RolloverHit(AcGiDrawable* self, ulong nSubentId, ulong nMouseFlags, int bReset)
	{
		return 0;
	}

	internal unsafe static uint ViewportDrawLogicalFlags(AcGiDrawable* self, AcGiViewportDraw* vd)
	{
		return 0u;
	}

	/// <summary>
	/// AcDbEntity reports not planar, and GetPlane answers eNotApplicable. The AcDbPolyline
	/// overloads report planar, an area of 0 with eOk, and eNotApplicable for a spline.
	/// </summary>
	internal unsafe static int IsPlanar(AcDbEntity* self)
	{
		return 0;
	}

	internal unsafe static Acad.ErrorStatus GetPlane(AcDbEntity* self, AcGePlane* toWorldPlane, AcDb.Planarity* planarity)
	{
		return Acad.ErrorStatus.eNotApplicable;
	}

	internal unsafe static void EntityClose(AcDbEntity* self)
	{
		Module1.HostClose((AcDbObject*)self);
	}

	/// <summary>
	/// Checks that the object is open for read, then returns 0 having drawn nothing; in ObjectARX a
	/// false worldDraw result makes the host call viewportDraw next.
	/// </summary>
	internal unsafe static int WorldDraw(CEntidadPunto* self, AcGiWorldDraw* wd)
	{
		Module1.AssertReadEnabledForDraw((AcDbObject*)self);
		return 0;
	}

	internal unsafe static int IsPlanar(AcDbPolyline* self)
	{
		return 1;
	}

	internal unsafe static Acad.ErrorStatus GetArea(AcDbPolyline* self, double* offset)
	{
		*offset = 0.0;
		return Acad.ErrorStatus.eOk;
	}

	internal unsafe static Acad.ErrorStatus GetSpline(AcDbPolyline* self, AcDbSpline** ret_spline)
	{
		return Acad.ErrorStatus.eNotApplicable;
	}

	/// <summary>
	/// The first 64-bit field is the address of the point storage, and each AcGePoint3d takes 24
	/// bytes, three doubles, so index 2 gives that address + 48. The returned pointer points into
	/// that storage rather than at a copy.
	/// </summary>
	internal unsafe static AcGePoint3d* GetPoint3dAtIndex(Point3dArray* self, int index)
	{
		return (AcGePoint3d*)((long)index * 24L + *(long*)self);
	}
}
