// Stand-in for MFC and Win32 as 001_ATL calls them (not MFC itself): the runtime classes, dialog
// init, end codes and destruction, default message handling, message boxes, string and menu
// resources, window texts through SendMessage, and MFC's exceptions. Dialog state, runtime classes
// and message maps are those of 002_ATL's MFC stand-in (stubs/002_ATL/Mfc.cs), reached as atl2.
// Plain in-memory records only; no window is created.
extern alias atl2;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
	private static readonly HashSet<IntPtr> mfcDestroyed = new HashSet<IntPtr>();
	private static readonly Dictionary<IntPtr, int> mfcDefaultCalls = new Dictionary<IntPtr, int>();
	private static readonly Dictionary<IntPtr, uint> mfcDialogTemplate = new Dictionary<IntPtr, uint>();
	private static readonly Dictionary<uint, string> mfcStringResources = new Dictionary<uint, string>();
	private static readonly HashSet<uint> mfcMenuResources = new HashSet<uint>();
	private static readonly Dictionary<IntPtr, string> mfcWindowText = new Dictionary<IntPtr, string>();
	private static readonly HashSet<IntPtr> mfcDeletedObjects = new HashSet<IntPtr>();
	internal static string mfcLastMessageBox;

	// ---- Runtime classes

	/// <summary>RUNTIME_CLASS(CDialog).</summary>
	internal static unsafe CRuntimeClass* CDialogRuntimeClass() => atl2::Module1.CDialogRuntimeClass();

	/// <summary>RUNTIME_CLASS(CWnd).</summary>
	internal static unsafe CRuntimeClass* CWndRuntimeClass() => atl2::Module1.CWndRuntimeClass();

	/// <summary>
	/// RUNTIME_CLASS(CDialogEx): the base of CInfoConfigurar, CMDTMarcarDlg and CSuavizarAvanzadas
	/// (a dialog: their destructors run CDialog's).
	/// </summary>
	internal static unsafe CRuntimeClass* CDialogExRuntimeClass() => atl2::Module1.MfcRuntimeClass("CDialogEx", 0, atl2::Module1.CDialogRuntimeClass());

	/// <summary>RUNTIME_CLASS(CPropertyPage): the base of the pages of those sheets.</summary>
	internal static unsafe CRuntimeClass* CPropertyPageRuntimeClass() => atl2::Module1.MfcRuntimeClass("CPropertyPage", 0, atl2::Module1.CDialogRuntimeClass());

	/// <summary>RUNTIME_CLASS(CHtmlView): the base of CInternet.</summary>
	internal static unsafe CRuntimeClass* CHtmlViewRuntimeClass() => atl2::Module1.MfcRuntimeClass("CHtmlView", 0, atl2::Module1.CWndRuntimeClass());

	/// <summary>
	/// The message map of MFC class name (CWnd, CDialog, CDialogEx, CPropertyPage or CHtmlView),
	/// chained to its base class's map as 002's stand-in chains CWnd's and CDialog's.
	/// </summary>
	internal static unsafe AFX_MSGMAP* MfcClassMap(string name)
	{
		switch (name)
		{
		case "CWnd":
			return atl2::Module1.MfcMessageMap("CWnd", atl2::Module1.MfcMessageMap("CCmdTarget", null));
		case "CHtmlView":
			return atl2::Module1.MfcMessageMap(name, MfcClassMap("CWnd"));
		case "CDialog":
			return atl2::Module1.MfcMessageMap("CDialog", MfcClassMap("CWnd"));
		default:
			return atl2::Module1.MfcMessageMap(name, MfcClassMap("CDialog"));
		}
	}

	// ---- Dialogs and windows

	/// <summary>CDialog::OnInitDialog.</summary>
	internal static unsafe int OnInitDialog(CDialog* dialog) => atl2::Module1.OnInitDialog(dialog);

	/// <summary>CDialog::OnOK: ends the dialog with IDOK (1).</summary>
	internal static unsafe void OnOK(CDialog* dialog) => atl2::Module1.OnOK(dialog);

	/// <summary>CDialog::EndDialog(nResult).</summary>
	internal static unsafe void MfcEndDialog(CDialog* dialog, int nResult) => atl2::Module1.MfcEndDialog(dialog, nResult);

	/// <summary>The code the dialog ended with, or -1 while it is open (002's record of it).</summary>
	internal static unsafe int MfcDialogEndCode(CDialog* dialog) => atl2::Module1.MfcDialogEndCode(dialog);

	/// <summary>CDialog::~CDialog: the dialog object is gone.</summary>
	internal static unsafe void Destroy(CDialog* dialog)
	{
		mfcDestroyed.Add((IntPtr)dialog);
	}

	/// <summary>CWnd::~CWnd: the window object is gone.</summary>
	internal static unsafe void Destroy(CWnd* window)
	{
		mfcDestroyed.Add((IntPtr)window);
	}

	internal static unsafe bool MfcIsDestroyed(void* obj) => mfcDestroyed.Contains((IntPtr)obj);

	/// <summary>
	/// CDialog::Create(nIDTemplate, pParentWnd): the modeless dialog is made from its template;
	/// returns 1. The template is kept for the dialog.
	/// </summary>
	internal static unsafe int Create(CDialog* dialog, ulong lpszTemplateName, CWnd* pParentWnd)
	{
		mfcDialogTemplate[(IntPtr)dialog] = (uint)lpszTemplateName;
		mfcDestroyed.Remove((IntPtr)dialog);
		return 1;
	}

	/// <summary>The template the dialog was created from, or 0.</summary>
	internal static unsafe uint MfcDialogTemplate(CDialog* dialog)
	{
		return mfcDialogTemplate.TryGetValue((IntPtr)dialog, out uint id) ? id : 0u;
	}

	/// <summary>CWnd::Default: the current message goes to the default procedure, counted per window.</summary>
	internal static unsafe long Default(CWnd* window)
	{
		mfcDefaultCalls.TryGetValue((IntPtr)window, out int n);
		mfcDefaultCalls[(IntPtr)window] = n + 1;
		return 0L;
	}

	internal static unsafe int MfcDefaultCalls(void* window)
	{
		return mfcDefaultCalls.TryGetValue((IntPtr)window, out int n) ? n : 0;
	}

	/// <summary>CWnd::DoDataExchange: the base class exchanges nothing.</summary>
	internal static unsafe void DoDataExchange(CWnd* window, CDataExchange* pDX)
	{
	}

	/// <summary>
	/// CWnd::MessageBox: the text and caption are kept; the answer is the type's first button, the
	/// one Enter picks (IDOK, IDABORT, IDYES or IDRETRY).
	/// </summary>
	internal static unsafe int MessageBox(CWnd* window, char* lpszText, char* lpszCaption, uint nType)
	{
		mfcLastMessageBox = (lpszCaption == null ? "" : new string(lpszCaption)) + ": " + (lpszText == null ? "" : new string(lpszText));
		switch (nType & 0xFu)
		{
		case 2u:
			return 3;
		case 3u:
		case 4u:
			return 6;
		case 5u:
			return 4;
		default:
			return 1;
		}
	}

	// ---- Resources

	/// <summary>Adds a string resource (the module's string table).</summary>
	internal static void MfcAddStringResource(uint id, string text)
	{
		mfcStringResources[id] = text;
	}

	/// <summary>CString::LoadString: 1 and the text when the table holds nID, else 0.</summary>
	internal static unsafe int LoadString(ATL.CString* str, uint nID)
	{
		if (!mfcStringResources.TryGetValue(nID, out string text))
		{
			return 0;
		}
		atl2::Module1.AtlSetString(str, text);
		return 1;
	}

	/// <summary>Adds a menu resource.</summary>
	internal static void MfcAddMenuResource(uint id)
	{
		mfcMenuResources.Add(id);
	}

	/// <summary>AfxFindResourceHandle: the module holding the resources (this one).</summary>
	internal static unsafe void* AfxFindResourceHandle(ulong lpszName, long lpszType)
	{
		return (void*)Marshal.GetHINSTANCE(typeof(Module1).Module);
	}

	/// <summary>LoadMenuW: a menu handle (the id with its top bit set), or null when there is no such menu.</summary>
	internal static unsafe void* LoadMenuW(void* hInstance, ulong lpMenuName)
	{
		if (hInstance == null || !mfcMenuResources.Contains((uint)lpMenuName))
		{
			return null;
		}
		return (void*)(0x40000000L | (long)lpMenuName);
	}

	/// <summary>CMenu::Attach: the handle goes after the object's vtable slot; 0 for a null handle.</summary>
	internal static unsafe int Attach(CMenu* menu, void* hMenu)
	{
		if (hMenu == null)
		{
			return 0;
		}
		*(void**)((byte*)menu + 8) = hMenu;
		return 1;
	}

	/// <summary>
	/// SendMessageW: WM_SETTEXT (12) keeps the window's text, WM_GETTEXT (13) copies up to wParam - 1
	/// characters of it into lParam and WM_GETTEXTLENGTH (14) gives its length; other messages give 0.
	/// </summary>
	internal static unsafe long SendMessageW(HWND__* hWnd, uint Msg, ulong wParam, long lParam)
	{
		switch (Msg)
		{
		case 12u:
			mfcWindowText[(IntPtr)hWnd] = lParam == 0L ? "" : new string((char*)lParam);
			return 1L;
		case 13u:
		{
			mfcWindowText.TryGetValue((IntPtr)hWnd, out string text);
			text = text ?? "";
			if (wParam == 0uL)
			{
				return 0L;
			}
			int n = (int)Math.Min((ulong)text.Length, wParam - 1);
			char* buffer = (char*)lParam;
			for (int i = 0; i < n; i++)
			{
				buffer[i] = text[i];
			}
			buffer[n] = '\0';
			return n;
		}
		case 14u:
			return mfcWindowText.TryGetValue((IntPtr)hWnd, out string t) ? t.Length : 0;
		default:
			return 0L;
		}
	}

	// ---- Exceptions and memory

	/// <summary>AfxThrowMemoryException.</summary>
	internal static void AfxThrowMemoryException()
	{
		throw new OutOfMemoryException();
	}

	/// <summary>AfxThrowOleException: an exception carrying the HRESULT.</summary>
	internal static void AfxThrowOleException(int sc)
	{
		throw new COMException("OLE error", sc);
	}

	/// <summary>AfxTryCleanup: this stand-in keeps no exception links, so nothing is left to pop.</summary>
	internal static void AfxTryCleanup()
	{
	}

	/// <summary>CException::Delete: the exception object is released (recorded).</summary>
	internal static unsafe void DeleteException(CObject* obj)
	{
		mfcDeletedObjects.Add((IntPtr)obj);
	}

	internal static unsafe bool MfcIsDeleted(void* obj) => mfcDeletedObjects.Contains((IntPtr)obj);

	/// <summary>GDI+'s own free (libgdiplus here).</summary>
	[DllImport("gdiplus.dll", CallingConvention = CallingConvention.StdCall)]
	internal static extern unsafe void GdipFree(void* ptr);
}
