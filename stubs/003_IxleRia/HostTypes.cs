// Stand-in: the Windows common-control tree item handle (HTREEITEM's record) that 003_IxleRia keeps in
// its chainage records; an opaque fixed-size record, no tree control is rebuilt.
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _TREEITEM
{}
