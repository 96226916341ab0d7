internal partial class Module1
{
	internal static unsafe short FreeLines(CLineas* lines, _LINEASS** head)
	{
		_LINEASS* ptr = *head;
		while (ptr != null)
		{
			// The next link at offset 32 must be read before free releases the node.
			_LINEASS* ptr2 = *(_LINEASS**)((ulong)ptr + 32uL);
			free(ptr);
			ptr = ptr2;
		}
		*(int*)head = 0;
		short result = 5100;
		return result;
	}
}
