internal partial class Module1
{
	/// <summary>
	/// Frees each node by following the link at offset 32, clears the head and returns 5100.
	/// </summary>
	internal static unsafe short FreeLines(CLineas* lines, _LINEASS** head)
	{
		_LINEASS* node = *head;
		while (node != null)
		{
			_LINEASS* next = *(_LINEASS**)((ulong)node + 32uL);
			free(node);
			node = next;
		}
		*(int*)head = 0;
		return 5100;
	}
}
