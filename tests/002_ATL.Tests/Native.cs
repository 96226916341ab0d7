/*
 * Allocates zeroed native blocks with the program's malloc, builds 24-byte x, y, z points, and
 * writes or reads NUL-terminated ASCII strings.
 */
using System;
using System.Text;

/// <summary>Native memory for the tests, from the program's own malloc, zeroed.</summary>
internal static unsafe class N
{
	internal static byte* Alloc(int size)
	{
		byte* p = (byte*)Module1.malloc((uint)size);
		for (int i = 0; i < size; i++) p[i] = 0;
		return p;
	}

	internal static double* Pt(double x, double y, double z = 0)
	{
		double* p = (double*)Alloc(24);
		p[0] = x; p[1] = y; p[2] = z;
		return p;
	}

	internal static void Str(byte* at, string s)
	{
		byte[] b = Encoding.ASCII.GetBytes(s);
		for (int i = 0; i < b.Length; i++) at[i] = b[i];
		at[b.Length] = 0;
	}

	internal static string Str(void* at) => new string((sbyte*)at);

	internal static void Link(byte* node, int offset, void* next) => *(void**)(node + offset) = next;
}
