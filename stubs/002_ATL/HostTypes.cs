// Stand-in: the MFC, ObjectARX (CAD host) and C++/CLI native types that the parts use, as plain
// fixed-size records; the host and MFC themselves are not rebuilt.
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AFX_MSGMAP
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcDbEntity
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcDbObject
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcDbPolyline
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcDbSpline
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcEditorReactor
{}

[StructLayout(LayoutKind.Sequential, Size = 128), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcGeMatrix3d
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcGePlane
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcGiDrawable
{
	public enum DrawableType { kGeometry = 0 }
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcGiViewportDraw
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcGiWorldDraw
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcRxEventReactor
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AcRxObject
{}

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CArchive
{}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CDataExchange
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CDialog
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CException
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CObject
{}

[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CRuntimeClass
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CWnd
{}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct MessageMap
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct WindowHandle
{}

namespace ATL
{
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CStringT
{}
}

namespace Acad
{
/// <summary>
/// Only the statuses the parts use are listed; the host's Acad::ErrorStatus has many more.
/// </summary>
public enum ErrorStatus { eOk = 0, eNotApplicable = 3, eNotOpenForRead = 4, eWasOpenForWrite = 5, eNullObjectId = 6, eWasErased = 7, eNotThatKindOfClass = 8 }
}

namespace AcDb
{
public enum Planarity { kNonPlanar = 0, kPlanar = 1, kLinear = 2 }
public enum OpenMode { kForRead = 0, kForWrite = 1, kForNotify = 2 }
}
