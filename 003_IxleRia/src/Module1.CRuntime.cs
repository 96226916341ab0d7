extern alias atl2;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The C runtime that 003_IxleRia calls: the machine's libc through the "msvcrt.dll" name that Mono
// maps to it, and the heap routines and atof that 002_ATL already holds (one heap for both parts). FILE
// pointers are kept in ints by the callers (a 32-bit build).
internal partial class Module1
{
	internal static unsafe void* @new(uint size)
	{
		return atl2::Module1.@new(size);
	}

	internal static unsafe void delete(void* p)
	{
		atl2::Module1.delete(p);
	}

	internal static unsafe void free(void* p)
	{
		atl2::Module1.free(p);
	}

	internal static unsafe double atof(sbyte* p)
	{
		return atl2::Module1.atof(p);
	}

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int atoi(sbyte* str);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int fgetc(int stream);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int feof(int stream);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int ferror(int stream);

	/// <summary>
	/// The C++ overloads of strchr and strrchr: the first and the last place of the
	/// character in the string, or null.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* strchr(sbyte* str, int c);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* strrchr(sbyte* str, int c);
}
