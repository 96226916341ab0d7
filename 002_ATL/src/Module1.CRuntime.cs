/*
 * Declares the C runtime functions from msvcrt.dll that are used for native memory and file
 * access, all with the cdecl convention and SetLastError so that Marshal.GetLastWin32Error can be
 * read after a call.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

internal partial class Module1
{
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int fclose(_iobuf* stream);

	/// <summary>
	/// Returns null when the file cannot be opened; filename and mode are null-terminated byte
	/// strings.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe _iobuf* fopen(sbyte* filename, sbyte* mode);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* malloc(uint size);

	/// <summary>
	/// A null pointer is a no-op, per the C standard.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void free(void* memory);

	/// <summary>
	/// operator new: nodes made with it are released with free or delete (which is free), so it is
	/// libc malloc.
	/// </summary>
	[DllImport("msvcrt.dll", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* @new(uint size);

	/// <summary>
	/// The default number hook of the shapefile reader (see SASetupDefaultHooks).
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe double atof(sbyte* text);

	/// <summary>
	/// May move the block, so callers must use the returned pointer; on failure it returns null and
	/// the old block stays valid.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* realloc(void* memory, uint size);

	/// <summary>
	/// Origin takes the C SEEK_SET, SEEK_CUR or SEEK_END values; returns 0 on success.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int fseek(_iobuf* stream, int offset, int origin);

	/// <summary>
	/// Returns the current position, or -1 on error.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int ftell(_iobuf* stream);

	/// <summary>
	/// Returns the count of whole items written, which is below count on error.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint fwrite(void* buffer, uint size, uint count, _iobuf* stream);

	/// <summary>
	/// Returns the count of whole items read, which can be fewer than count at end of file or on
	/// error.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint fread(void* buffer, uint size, uint count, _iobuf* stream);

	/// <summary>
	/// Deletes the named file, returning 0 on success.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int @remove(sbyte* path);

	/// <summary>
	/// Writes buffered output to the file; returns 0 on success.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int fflush(_iobuf* stream);
}
