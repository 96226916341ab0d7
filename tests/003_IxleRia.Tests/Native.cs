using System.Text;

/// <summary>Records for the tests, from the program's own operator new (libc malloc), zeroed.</summary>
internal static unsafe class N
{
	internal static T* New<T>(int size) where T : unmanaged
	{
		byte* p = (byte*)Module1.@new((uint)size);
		for (int i = 0; i < size; i++) p[i] = 0;
		return (T*)p;
	}

	internal static sbyte* Str(string s)
	{
		sbyte* p = New<sbyte>(s.Length + 1);
		Str(p, s);
		return p;
	}

	internal static void Str(void* at, string s)
	{
		byte[] b = Encoding.ASCII.GetBytes(s);
		for (int i = 0; i < b.Length; i++) ((byte*)at)[i] = b[i];
		((byte*)at)[b.Length] = 0;
	}

	internal static string Str(void* at) => new string((sbyte*)at);

	internal static int I(void* p, int offset) => *(int*)((byte*)p + offset);
	internal static double D(void* p, int offset) => *(double*)((byte*)p + offset);
	internal static void I(void* p, int offset, int v) => *(int*)((byte*)p + offset) = v;
	internal static void D(void* p, int offset, double v) => *(double*)((byte*)p + offset) = v;
	internal static void P(void* p, int offset, void* v) => *(void**)((byte*)p + offset) = v;
	internal static void* P(void* p, int offset) => *(void**)((byte*)p + offset);

	/// <summary>A singly linked list of n zeroed records of the size given, linked at next.</summary>
	internal static void* Chain(int n, int size, int next)
	{
		void* head = null;
		for (int i = 0; i < n; i++)
		{
			void* node = New<byte>(size);
			P(node, next, head);
			head = node;
		}
		return head;
	}
}
