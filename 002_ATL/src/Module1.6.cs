internal partial class Module1
{
	/// <summary>
	/// Swaps in place. With an odd length the middle byte stays put.
	/// </summary>
	internal static unsafe void ReverseBytes(int length, void* wordP)
	{
		byte* bytes = (byte*)wordP;
		int num = 0;
		while (num < length / 2)
		{
			byte b = bytes[num];
			bytes[num] = bytes[length - num - 1];
			bytes[length - num - 1] = b;
			num++;
		}
	}
}
