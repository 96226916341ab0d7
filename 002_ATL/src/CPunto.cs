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
	/// The struct is 272 bytes, and copy and release are delegated to awf and bkk.
	/// </summary>
	[SpecialName]
	public static unsafe void CopyFrom(CPunto* target, CPunto* source)
	{
		Module1.awf(target, source);
	}

	[SpecialName]
	public static unsafe void Release(CPunto* target)
	{
		Module1.bkk(target);
	}
}
