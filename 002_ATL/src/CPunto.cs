using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 272), NativeCppClass]
[UnsafeValueType]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CPunto
{
	/// <summary>
	/// The struct is 272 bytes; copy is CopyCPunto (the full point copy) and release is the empty CObject
	/// destructor Destroy, since a point owns no memory.
	/// </summary>
	[SpecialName]
	public static unsafe void CopyFrom(CPunto* target, CPunto* source)
	{
		Module1.CopyCPunto(target, source);
	}

	[SpecialName]
	public static unsafe void Release(CPunto* target)
	{
		Module1.Destroy((CObject*)target);
	}
}
