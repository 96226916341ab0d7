internal partial class Module1
{
	/// <summary>
	/// Thin wrappers over the C file routines. The int* handle holds a FILE* and must be closed
	/// with SADFClose.
	/// </summary>
	internal static unsafe int* SADFOpen(sbyte* pszFilename, sbyte* pszAccess)
	{
		int* result = (int*)fopen(pszFilename, pszAccess);
		return result;
	}

	internal static unsafe uint SADFRead(void* p, uint size, uint nmemb, int* file_)
	{
		uint result = fread(p, size, nmemb, (_iobuf*)file_);
		return result;
	}

	internal static unsafe uint SADFWrite(void* p, uint size, uint nmemb, int* file_)
	{
		uint result = fwrite(p, size, nmemb, (_iobuf*)file_);
		return result;
	}

	/// <summary>
	/// offset passes as a signed int, so values above int.MaxValue wrap negative. A failure (-1)
	/// becomes 4294967295.
	/// </summary>
	internal static unsafe uint SADFSeek(int* file_, uint offset, int whence)
	{
		uint result = (uint)fseek((_iobuf*)file_, (int)offset, whence);
		return result;
	}

	/// <summary>
	/// An ftell error (-1) becomes 4294967295 after the cast.
	/// </summary>
	internal static unsafe uint SADFTell(int* file_)
	{
		uint result = (uint)ftell((_iobuf*)file_);
		return result;
	}

	internal static unsafe int SADFFlush(int* file_)
	{
		int result = fflush((_iobuf*)file_);
		return result;
	}

	internal static unsafe int SADFClose(int* file_)
	{
		int result = fclose((_iobuf*)file_);
		return result;
	}

	internal static unsafe int SADRemove(sbyte* filename)
	{
		int result = @remove(filename);
		return result;
	}
}
