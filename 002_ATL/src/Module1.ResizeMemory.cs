internal partial class Module1
{
	/// <summary>
	/// A null pMem gets a fresh malloc block; any other pointer is passed to realloc.
	/// </summary>
	internal static unsafe void* ResizeMemory(void* pMem, int nNewSize)
	{
		void* result;
		if (pMem == null)
		{
			result = malloc((uint)nNewSize);
		}
		else
		{
			result = realloc(pMem, (uint)nNewSize);
		}
		return result;
	}
}
