// Stand-in for MFC and ATL as the parts call them (not MFC itself): dialog data exchange and
// validation over a control-text table keyed by dialog and control id, CString slots, runtime
// classes, message maps, and a dialog's init and end code. Plain in-memory records only; no window
// is created.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

internal partial class Module1
{
	/// <summary>
	/// Thrown when a data exchange fails on save, as MFC's CDataExchange::Fail does; the message is
	/// the one MFC would show.
	/// </summary>
	internal sealed class CUserException : Exception
	{
		internal readonly int ControlId;
		internal CUserException(int controlId, string message) : base(message)
		{
			ControlId = controlId;
		}
	}

	private static readonly Encoding mfcAnsi = Encoding.GetEncoding(28591);
	private static readonly Dictionary<(IntPtr, int), string> mfcControlText = new Dictionary<(IntPtr, int), string>();
	private static readonly Dictionary<(IntPtr, int), IntPtr> mfcControl = new Dictionary<(IntPtr, int), IntPtr>();
	private static readonly Dictionary<(IntPtr, int), int> mfcTextLimit = new Dictionary<(IntPtr, int), int>();
	private static readonly Dictionary<IntPtr, int> mfcEndCode = new Dictionary<IntPtr, int>();
	private static readonly HashSet<IntPtr> mfcInitialised = new HashSet<IntPtr>();
	private static readonly Dictionary<string, IntPtr> mfcRuntimeClasses = new Dictionary<string, IntPtr>();
	private static readonly Dictionary<string, IntPtr> mfcMessageMaps = new Dictionary<string, IntPtr>();

	// ---- CDataExchange: an int save flag at 0 and the dialog pointer after it (pointer-aligned).

	/// <summary>
	/// A data-exchange record for dlg: save true moves control texts into the fields, false moves
	/// fields into the control texts. Free it with free.
	/// </summary>
	internal static unsafe CDataExchange* MfcDataExchange(CWnd* dlg, bool save)
	{
		byte* dx = (byte*)malloc((uint)(2 * IntPtr.Size));
		*(int*)dx = save ? 1 : 0;
		*(CWnd**)(dx + IntPtr.Size) = dlg;
		return (CDataExchange*)dx;
	}

	private static unsafe bool MfcSaving(CDataExchange* pDX) => *(int*)pDX != 0;

	private static unsafe IntPtr MfcDialogOf(CDataExchange* pDX) => (IntPtr)(*(CWnd**)((byte*)pDX + IntPtr.Size));

	private static unsafe int MfcLastControl(CDataExchange* pDX)
	{
		mfcLastControl.TryGetValue(MfcDialogOf(pDX), out int id);
		return id;
	}

	private static readonly Dictionary<IntPtr, int> mfcLastControl = new Dictionary<IntPtr, int>();

	/// <summary>The text of control id in dialog dlg (empty when never set).</summary>
	internal static unsafe string MfcGetControlText(CWnd* dlg, int id)
	{
		return mfcControlText.TryGetValue(((IntPtr)dlg, id), out string text) ? text : "";
	}

	internal static unsafe void MfcSetControlText(CWnd* dlg, int id, string text)
	{
		mfcControlText[((IntPtr)dlg, id)] = text;
	}

	/// <summary>The control object DDX_Control bound to id in dlg, or null.</summary>
	internal static unsafe CWnd* MfcGetControl(CWnd* dlg, int id)
	{
		return mfcControl.TryGetValue(((IntPtr)dlg, id), out IntPtr control) ? (CWnd*)control : null;
	}

	internal static unsafe void MfcFail(CDataExchange* pDX, string message)
	{
		throw new CUserException(MfcLastControl(pDX), message);
	}

	internal static unsafe void DDX_Control(CDataExchange* pDX, int nIDC, CWnd* rControl)
	{
		mfcControl[(MfcDialogOf(pDX), nIDC)] = (IntPtr)rControl;
		mfcLastControl[MfcDialogOf(pDX)] = nIDC;
	}

	internal static unsafe void DDX_Text(CDataExchange* pDX, int nIDC, int* value)
	{
		IntPtr dlg = MfcDialogOf(pDX);
		mfcLastControl[dlg] = nIDC;
		if (MfcSaving(pDX))
		{
			if (!int.TryParse(MfcGetControlText((CWnd*)dlg, nIDC).Trim(), out int parsed))
			{
				MfcFail(pDX, "Please enter an integer.");
			}
			*value = parsed;
		}
		else
		{
			mfcControlText[(dlg, nIDC)] = (*value).ToString();
		}
	}

	internal static unsafe void DDX_Text(CDataExchange* pDX, int nIDC, ATL.CStringT* value)
	{
		IntPtr dlg = MfcDialogOf(pDX);
		mfcLastControl[dlg] = nIDC;
		if (MfcSaving(pDX))
		{
			AtlSetString(value, MfcGetControlText((CWnd*)dlg, nIDC));
		}
		else
		{
			mfcControlText[(dlg, nIDC)] = AtlGetString(value);
		}
	}

	internal static unsafe void DDV_MinMaxInt(CDataExchange* pDX, int value, int minVal, int maxVal)
	{
		if (MfcSaving(pDX) && (value < minVal || value > maxVal))
		{
			MfcFail(pDX, "Enter an integer between " + minVal + " and " + maxVal + ".");
		}
	}

	/// <summary>
	/// On save a text longer than nChars fails; on load the limit is kept for the last control, as
	/// an edit control's text limit.
	/// </summary>
	internal static unsafe void DDV_MaxChars(CDataExchange* pDX, ATL.CStringT* value, int nChars)
	{
		if (MfcSaving(pDX))
		{
			if (AtlGetString(value).Length > nChars)
			{
				MfcFail(pDX, "Enter no more than " + nChars + " characters.");
			}
		}
		else
		{
			mfcTextLimit[(MfcDialogOf(pDX), MfcLastControl(pDX))] = nChars;
		}
	}

	// ---- ATL CString (ATL.CStringT, ATL.Holder): one pointer slot holding a malloc'd zero-terminated
	// ANSI string, or null for the empty string.

	internal static unsafe string AtlGetString(void* slot)
	{
		sbyte* text = *(sbyte**)slot;
		if (text == null)
		{
			return "";
		}
		int length = 0;
		while (text[length] != 0)
		{
			length++;
		}
		return new string(text, 0, length, mfcAnsi);
	}

	internal static unsafe void AtlSetString(void* slot, string value)
	{
		sbyte* old = *(sbyte**)slot;
		byte[] bytes = mfcAnsi.GetBytes(value ?? "");
		byte* text = (byte*)malloc((uint)bytes.Length + 1);
		Marshal.Copy(bytes, 0, (IntPtr)text, bytes.Length);
		text[bytes.Length] = 0;
		*(byte**)slot = text;
		if (old != null)
		{
			free(old);
		}
	}

	/// <summary>CString copy: target gets its own copy of source's text.</summary>
	internal static unsafe void AtlCopyString(ATL.Holder* target, ATL.Holder* source)
	{
		*(void**)target = null;
		AtlSetString(target, AtlGetString(source));
	}

	/// <summary>CString release: frees the text and empties the slot.</summary>
	internal static unsafe void AtlReleaseString(ATL.Holder* target)
	{
		void* text = *(void**)target;
		*(void**)target = null;
		if (text != null)
		{
			free(text);
		}
	}

	// ---- Runtime classes: name, object size, schema 0xFFFF and base class, one record per name.

	/// <summary>
	/// The runtime class record of class name (made once): the class name at 0, the object size and
	/// schema after the pointer, then the base class record.
	/// </summary>
	internal static unsafe CRuntimeClass* MfcRuntimeClass(string name, int objectSize, CRuntimeClass* baseClass)
	{
		if (!mfcRuntimeClasses.TryGetValue(name, out IntPtr record))
		{
			int p = IntPtr.Size;
			byte* rc = (byte*)malloc((uint)(3 * p + 8));
			*(IntPtr*)rc = Marshal.StringToHGlobalAnsi(name);
			*(int*)(rc + p) = objectSize;
			*(uint*)(rc + p + 4) = 0xFFFF;
			*(CRuntimeClass**)(rc + p + 8) = baseClass;
			record = (IntPtr)rc;
			mfcRuntimeClasses[name] = record;
		}
		return (CRuntimeClass*)record;
	}

	internal static unsafe string MfcClassName(CRuntimeClass* rc) => Marshal.PtrToStringAnsi(*(IntPtr*)rc);

	internal static unsafe CRuntimeClass* MfcBaseClass(CRuntimeClass* rc) => *(CRuntimeClass**)((byte*)rc + IntPtr.Size + 8);

	private static unsafe CRuntimeClass* MfcCObjectClass() => MfcRuntimeClass("CObject", IntPtr.Size, null);

	private static unsafe CRuntimeClass* MfcCWndClass() => MfcRuntimeClass("CWnd", 0, MfcRuntimeClass("CCmdTarget", 0, MfcCObjectClass()));

	/// <summary>RUNTIME_CLASS(CDialog): the base class the program's dialogs name.</summary>
	internal static unsafe CRuntimeClass* CDialogRuntimeClass() => MfcRuntimeClass("CDialog", 0, MfcCWndClass());

	/// <summary>RUNTIME_CLASS(CWnd): the base class the program's own controls name.</summary>
	internal static unsafe CRuntimeClass* CWndRuntimeClass() => MfcCWndClass();

	// ---- Message maps: a base-map pointer and an entry table; the program's entries are not
	// known, so each table holds only its terminating entry.

	internal static unsafe AFX_MSGMAP* MfcMessageMap(string className, AFX_MSGMAP* baseMap)
	{
		if (!mfcMessageMaps.TryGetValue(className, out IntPtr record))
		{
			int p = IntPtr.Size;
			byte* map = (byte*)malloc((uint)(2 * p));
			int entrySize = 6 * p;
			byte* entries = (byte*)malloc((uint)entrySize);
			for (int i = 0; i < entrySize; i++)
			{
				entries[i] = 0;
			}
			*(AFX_MSGMAP**)map = baseMap;
			*(byte**)(map + p) = entries;
			record = (IntPtr)map;
			mfcMessageMaps[className] = record;
		}
		return (AFX_MSGMAP*)record;
	}

	internal static unsafe AFX_MSGMAP* MfcBaseMap(AFX_MSGMAP* map) => *(AFX_MSGMAP**)map;

	private static unsafe AFX_MSGMAP* MfcCWndMap() => MfcMessageMap("CWnd", MfcMessageMap("CCmdTarget", null));

	private static unsafe AFX_MSGMAP* MfcCDialogMap() => MfcMessageMap("CDialog", MfcCWndMap());

	internal static unsafe AFX_MSGMAP* CLibSeleccionarColorDlgMessageMap() => MfcMessageMap("CLibSeleccionarColorDlg", MfcCDialogMap());

	internal static unsafe AFX_MSGMAP* CLibCuadroColorMessageMap() => MfcMessageMap("CLibCuadroColor", MfcCWndMap());

	internal static unsafe AFX_MSGMAP* CLibConfigurarImportarFicheroShapeDbfMessageMap() => MfcMessageMap("CLibConfigurarImportarFicheroShapeDbf", MfcCDialogMap());

	internal static unsafe AFX_MSGMAP* CLibMensajesMessageMap() => MfcMessageMap("CLibMensajes", MfcCDialogMap());

	internal static unsafe MessageMap* CLibSeleccionarColorMessageMap() => (MessageMap*)MfcMessageMap("CLibSeleccionarColor", MfcCWndMap());

	// ---- Dialogs: initialised flag and end code, keyed by the dialog record.

	/// <summary>CDialog::OnInitDialog: marks the dialog initialised; 1 lets the system set focus.</summary>
	internal static unsafe int OnInitDialog(CDialog* dialog)
	{
		mfcInitialised.Add((IntPtr)dialog);
		return 1;
	}

	/// <summary>CDialog::OnOK: ends the dialog with IDOK (1).</summary>
	internal static unsafe void OnOK(CDialog* dialog)
	{
		MfcEndDialog(dialog, 1);
	}

	internal static unsafe void MfcEndDialog(CDialog* dialog, int endCode)
	{
		mfcEndCode[(IntPtr)dialog] = endCode;
	}

	internal static unsafe bool MfcIsInitialised(CDialog* dialog) => mfcInitialised.Contains((IntPtr)dialog);

	/// <summary>The code the dialog ended with, or -1 while it is still open.</summary>
	internal static unsafe int MfcDialogEndCode(CDialog* dialog)
	{
		return mfcEndCode.TryGetValue((IntPtr)dialog, out int code) ? code : -1;
	}
}
