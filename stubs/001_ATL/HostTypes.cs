// Stand-in: the MFC, ObjectARX (CAD host), ATL and C++/CLI runtime native types that only 001_ATL
// uses, as plain fixed-size records (64-bit: pointers and handles are 8 bytes).
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

/// <summary>
/// AFX_EXCEPTION_LINK is 8 bytes in this stub, unlike MFC, whose record holds both a link to the
/// previous record and the current exception pointer (16 bytes on 64-bit).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AFX_EXCEPTION_LINK
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcDb2dVertex
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcDb3dPolylineVertex
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcDbAttribute
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcDbBlockTableRecord
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcDbEntityReactor
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcDbObjectId
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcRxClass
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcDbStub
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AtlDatabase
{}

/// <summary>
/// CDC is 8 bytes here, unlike MFC's CDC, which holds a vtable pointer, two device-context handles
/// and more, so its size in this stub is smaller than the real object's.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CDC
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CDumpContext
{}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMenu
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CPoint
{}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CRect
{}

/// <summary>
/// HWND__ is 8 bytes in this stub, unlike the Windows headers, where the handle struct holds a
/// single int (4 bytes).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct HWND__
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct MfcWindowHandle
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct NativeHandle
{}

/// <summary>A native array of AcGePoint3d: its first field points at the packed points.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct Point3dArray
{}

namespace AcDbSymbolUtilities
{
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct Services
{}
}

namespace NativeCore
{
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct LanguageSupport
{}

public static class Progress
{
	public enum State { not_started, started, completed }
}

/// <summary>A type of this module, for its module handle.</summary>
public static class ThisModule
{
}
}

namespace ATL
{
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CTime
{}

/// <summary>MFC's CString: its first field points at the text.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CString
{}
}

namespace d
{
/// <summary>A fixed char[256] text field.</summary>
[StructLayout(LayoutKind.Sequential, Size = 256), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CharArray256
{}

/// <summary>A fixed char[50] text field.</summary>
[StructLayout(LayoutKind.Sequential, Size = 50), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CharArray50
{}

/// <summary>A fixed char[15] text field.</summary>
[StructLayout(LayoutKind.Sequential, Size = 15), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CharArray15
{}
}

namespace c
{
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct dd
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct pf
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct rm
{}
}

namespace Microsoft.VisualC.MFC
{
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct nj
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct pe
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct qo
{}
}
