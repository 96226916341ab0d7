internal partial class Module1
{
	/// <summary>
	/// Returns the MFC message map pointer from CLibSeleccionarColorMessageMap unchanged.
	/// </summary>
	internal static unsafe MessageMap* GetMessageMap(CLibSeleccionarColor* colorSelector)
	{
		return CLibSeleccionarColorMessageMap();
	}
}
