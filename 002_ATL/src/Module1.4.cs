internal partial class Module1
{
	/// <summary>
	/// Returns the MFC message map pointer from bob unchanged.
	/// </summary>
	internal static unsafe MessageMap* GetMessageMap(CLibSeleccionarColor* colorSelector)
	{
		MessageMap* result = bob();
		return result;
	}
}
