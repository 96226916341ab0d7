using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Size is fixed at 272 bytes, and the highest field CopyPunto touches ends at byte 268 inside it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 272)]
internal struct CPunto
{
	[SpecialName]
	public unsafe static void CopyConstruct(CPunto* target, CPunto* source)
	{
		Module1.blx(target, source);
	}

	[SpecialName]
	public unsafe static void Destroy(CPunto* target)
	{
		Module1.bol(target);
	}
}
