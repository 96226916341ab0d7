internal partial class Module1
{
	/// <summary>
	/// Returns the MFC runtime class pointer from CWndRuntimeClass unchanged.
	/// </summary>
	internal static unsafe CRuntimeClass* CLibSeleccionarColorBaseClass()
	{
		return CWndRuntimeClass();
	}
}
