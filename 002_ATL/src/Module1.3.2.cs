internal partial class Module1
{
	/// <summary>
	/// Returns the MFC runtime class pointer from byl unchanged.
	/// </summary>
	internal static unsafe CRuntimeClass* RuntimeClass()
	{
		CRuntimeClass* result = byl();
		return result;
	}
}
