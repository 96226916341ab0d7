internal partial class Module1
{
	/// <summary>
	/// Swaps bytes from both ends inward; for length 4 it swaps 0 with 3 and 1 with 2.
	/// </summary>
	internal static unsafe void ReverseBytes(int length, void* wordP)
	{
		byte* bytes = (byte*)wordP;
		int index = 0;
		while (index < length / 2)
		{
			byte saved = bytes[index];
			bytes[index] = bytes[length - index - 1];
			bytes[length - index - 1] = saved;
			index++;
		}
	}
}
