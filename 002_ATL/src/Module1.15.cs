using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

internal partial class Module1
{
	/// <summary>
	/// These bind the C runtime file and heap routines with the Cdecl convention. Memory from
	/// malloc or realloc must be released with free here, never by the managed heap.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int fclose(_iobuf* p0);

	/// <summary>
	/// Returns null when the file cannot be opened with the given mode.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe _iobuf* fopen(sbyte* p0, sbyte* p1);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* malloc(uint p0);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void free(void* p0);

	/// <summary>
	/// operator new: nodes made with it are released with free or delete (which is free), so it is
	/// libc malloc.
	/// </summary>
	[DllImport("msvcrt.dll", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* @new(uint p0);

	/// <summary>
	/// The default number hook of the shapefile reader (see SASetupDefaultHooks).
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe double atof(sbyte* p0);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* realloc(void* p0, uint p1);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int fseek(_iobuf* p0, int p1, int p2);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int ftell(_iobuf* p0);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

	/// <summary>
	/// Returns the count of whole items read, which can be fewer than nmemb at end of file or on
	/// error.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int @remove(sbyte* p0);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int fflush(_iobuf* p0);
}
