// Stand-in: MFC's CArchive Read and Write and the AfxThrow... exceptions that
// 003_IxleRia's serialization calls, written from those callers. The archive is a plain record over
// an in-memory buffer (no CFile): +0 the current byte, +4 the end of the buffer, +24 the mode flags,
// bit 1 set while loading (the bit the callers test). Pointers are 4 bytes (a 32-bit build).
using System;

/// <summary>The archive exception that AfxThrowArchiveException throws; m_cause is the MFC cause code.</summary>
public class CArchiveException : Exception
{
	public int m_cause;

	public CArchiveException(int cause) : base("archive exception " + cause)
	{
		m_cause = cause;
	}
}

/// <summary>The exception that AfxThrowInvalidArgException throws.</summary>
public class CInvalidArgException : ArgumentException
{
}

internal partial class Module1
{
	/// <summary>
	/// Reads up to nMax bytes into lpBuf and returns how many were read: fewer at the end of the
	/// buffer, which the callers treat as an end-of-file archive error.
	/// </summary>
	internal static unsafe uint Read(CArchive* ar, void* lpBuf, uint nMax)
	{
		byte* cur = *(byte**)ar;
		byte* end = *(byte**)((byte*)ar + 4);
		uint n = (uint)(end - cur) < nMax ? (uint)(end - cur) : nMax;
		Buffer.MemoryCopy(cur, lpBuf, n, n);
		*(byte**)ar = cur + n;
		return n;
	}

	/// <summary>
	/// Writes nMax bytes from lpBuf. A buffer too short for them throws the archive exception the
	/// callers throw at the end of a file (cause 3) and writes nothing.
	/// </summary>
	internal static unsafe void Write(CArchive* ar, void* lpBuf, uint nMax)
	{
		byte* cur = *(byte**)ar;
		byte* end = *(byte**)((byte*)ar + 4);
		if ((uint)(end - cur) < nMax)
		{
			AfxThrowArchiveException(3, 0);
		}
		Buffer.MemoryCopy(lpBuf, cur, nMax, nMax);
		*(byte**)ar = cur + nMax;
	}

	internal static void AfxThrowArchiveException(int cause, int lpszArchiveName)
	{
		throw new CArchiveException(cause);
	}

	internal static void AfxThrowInvalidArgException()
	{
		throw new CInvalidArgException();
	}
}
