/*
 * Copies a 24-byte native point as three consecutive doubles at offsets 0, 8 and 16, a plain
 * field-by-field value copy.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 24), DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
internal struct AcGePoint3d
{
	[SpecialName]
	public static unsafe void CopyFrom(AcGePoint3d* target, AcGePoint3d* source)
	{
		*(double*)target = *(double*)source;
		*(double*)((ulong)target + 8uL) = *(double*)((ulong)source + 8uL);
		*(double*)((ulong)target + 16uL) = *(double*)((ulong)source + 16uL);
	}
}
