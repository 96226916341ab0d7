internal partial class Module1
{
	/// <summary>
	/// These adapters give the shapefile reader stdio file access. The file handle travels as an
	/// int pointer and is cast back to the C FILE stream.
	/// </summary>
	internal static unsafe int* SADFOpen(sbyte* pszFilename, sbyte* pszAccess)
	{
		return (int*)fopen(pszFilename, pszAccess);
	}

	internal static unsafe uint SADFRead(void* p, uint size, uint nmemb, int* file_)
	{
		return fread(p, size, nmemb, (_iobuf*)file_);
	}

	internal static unsafe uint SADFWrite(void* p, uint size, uint nmemb, int* file_)
	{
		return fwrite(p, size, nmemb, (_iobuf*)file_);
	}

	internal static unsafe uint SADFSeek(int* file_, uint offset, int whence)
	{
		return (uint)fseek((_iobuf*)file_, (int)offset, whence);
	}

	/// <summary>
	/// An ftell error of -1 comes back as uint.MaxValue.
	/// </summary>
	internal static unsafe uint SADFTell(int* file_)
	{
		return (uint)ftell((_iobuf*)file_);
	}

	internal static unsafe int SADFFlush(int* file_)
	{
		return fflush((_iobuf*)file_);
	}

	internal static unsafe int SADFClose(int* file_)
	{
		return fclose((_iobuf*)file_);
	}

	/// <summary>
	/// Returns 0 when the file was deleted.
	/// </summary>
	internal static unsafe int SADRemove(sbyte* filename)
	{
		return @remove(filename);
	}
}
