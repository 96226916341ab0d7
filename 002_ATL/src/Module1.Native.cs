using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// The program's own native members whose bodies are not in these sources: the four steps of the
/// grid selection (CCuadricula, each answering 5100 or -5001 as RunGridSelectionLoop and
/// RunGridSelectionSteps read them), the shapefile import dialog's fill and save of its two
/// controls (FillControls, SaveControls), and the window translation of the program's library.
/// They stay native, declared as the part declares its other native members; no library holding
/// them is part of this build, so calling one ends in DllNotFoundException.
/// </summary>
internal partial class Module1
{
	[DllImport("002_ATL.native.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe short bdn(CCuadricula* cuadricula);

	[DllImport("002_ATL.native.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe short bdp(CCuadricula* cuadricula);

	[DllImport("002_ATL.native.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe short bdr(CCuadricula* cuadricula);

	[DllImport("002_ATL.native.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe short bdt(CCuadricula* cuadricula);

	[DllImport("002_ATL.native.dll", EntryPoint = "bjx", CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void FillControls(CLibConfigurarImportarFicheroShapeDbf* dialog);

	[DllImport("002_ATL.native.dll", EntryPoint = "bjz", CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void SaveControls(CLibConfigurarImportarFicheroShapeDbf* dialog);

	[DllImport("002_ATL.native.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void LibTraducirVentana(CDialog* dialog);
}
