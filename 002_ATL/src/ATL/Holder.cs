using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace ATL
{
/// <summary>
/// A four-byte native value. Copy and release go through AtlCopyString and AtlReleaseString
/// rather than a field copy.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct Holder
{
		[SpecialName]
		public static unsafe void CopyFrom(Holder* target, Holder* source)
		{
			Module1.AtlCopyString(target, source);
		}

		[SpecialName]
		public static unsafe void Release(Holder* target)
		{
			Module1.AtlReleaseString(target);
		}
}
}
