/*
 * Checks Module1's C runtime helpers on 8-bit and 16-bit strings, heap blocks, checked addition
 * and printf-style formatting. Each test builds its inputs with Marshal's unmanaged string copies
 * or with malloc. It then asserts on the returned pointers, error codes and written bytes.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

// The C runtime helpers on 8-bit and 16-bit strings, memory, checked add and CTime.
public unsafe class CRuntimeTests
{
    private static sbyte* Ansi(string s) => (sbyte*)Marshal.StringToHGlobalAnsi(s);

    private static char* Wide(string s) => (char*)Marshal.StringToHGlobalUni(s);

    [Fact]
    public void StringSearchCopyAndMemory()
    {
        sbyte* s = Ansi("C:\\datos\\mdt.txt");
        // In C:\datos\mdt.txt the first backslash is at 2, the last is at 8 and "mdt" starts at 9,
        // so each search is checked as an offset from the start.
        Assert.True(Module1.strchr(s, '\\') == s + 2);
        Assert.True(Module1.strrchr(s, '\\') == s + 8);
        Assert.True(Module1.strstr(s, Ansi("mdt")) == s + 9);
        Assert.True(Module1.strchr(s, 'z') == null);
        char* w = Wide("C:\\datos\\mdt.txt");
        Assert.True(Module1.wcschr(w, '\\') == w + 2);
        Assert.True(Module1.wcsrchr(w, '\\') == w + 8);
        Assert.True(Module1.wcsstr(w, Wide("mdt")) == w + 9);
        Assert.True(Module1.wcsstr(w, Wide("mdx")) == null);

        var name = (d.CharArray50*)Module1.malloc(50);
        Assert.Equal(0, Module1.CopyStringTo50(name, s));
        Assert.Equal("C:\\datos\\mdt.txt", new string((sbyte*)name));

        // A null block makes the helper allocate. Growing the block to 4096 bytes must keep byte
        // 3, and FreeMemory accepts null.
        byte* block = (byte*)Module1.ReallocOrMalloc(null, 4);
        block[3] = 7;
        block = (byte*)Module1.ReallocOrMallocAlt(block, 4096);
        Assert.Equal(7, block[3]);
        Module1.FreeMemory(block);
        Module1.FreeMemory(null);
    }

    [Theory]
    [InlineData("12345678901234", 0, "12345678901234")]
    [InlineData("123456789012345", 34, "")]
    public void CopyTo15FailsWithoutTruncating(string source, int result, string kept)
    {
        var dest = (d.CharArray15*)Module1.malloc(15);
        Assert.Equal(result, Module1.CopyStringTo15(dest, Ansi(source)));
        Assert.Equal(kept, new string((sbyte*)dest));
    }

    [Theory]
    [InlineData(250, 5, 0, 255)]
    [InlineData(250, 6, 34, 0)]
    public void AppendWithin256(int have, int add, int result, int length)
    {
        // 250 + 5 = 255 characters plus the terminator fit in 256 bytes. 250 + 6 fails with 34 and
        // leaves an empty string.
        var dest = (d.CharArray256*)Module1.malloc(256);
        Module1.CopyStringTo256(dest, Ansi(new string('a', have)));
        Assert.Equal(result, Module1.AppendStringTo256(dest, Ansi(new string('b', add))));
        Assert.Equal(length, new string((sbyte*)dest).Length);
    }

    [Fact]
    public void CheckedAddFailsOnOverflowWithAnOleError()
    {
        Assert.Equal(30uL, Module1.AddUnsignedChecked(10, 20));
        Assert.Equal(ulong.MaxValue, Module1.AddUnsignedChecked(ulong.MaxValue - 5, 5));
        // One past the maximum overflows and throws a COMException carrying this HRESULT, while
        // the other failure code given to ThrowOnFailureHResult becomes an OutOfMemoryException.
        var e = Assert.Throws<COMException>(() => Module1.AddUnsignedChecked(ulong.MaxValue - 5, 6));
        Assert.Equal(-2147024809, e.ErrorCode);
        Assert.Throws<OutOfMemoryException>(() => Module1.ThrowOnFailureHResult(-2147024882));
    }

    [Fact]
    public void FormatReadsTheWindowsArgumentList()
    {
        sbyte* dest = (sbyte*)Module1.malloc(200);
        // Each argument takes an 8-byte slot, as in the 64-bit Windows argument list, and doubles
        // go in as their bit patterns.
        long* args = stackalloc long[6];
        args[0] = (long)Ansi("z");
        args[1] = BitConverter.DoubleToInt64Bits(3.14159);
        args[2] = 7;
        args[3] = 255;
        args[4] = -42;
        args[5] = BitConverter.DoubleToInt64Bits(0.0001234);
        int n = Module1.__insecure_vsprintf(dest, Ansi("%s=%6.2f|%-3d|%04X|%+i|%g|%%"), (sbyte*)args);
        // With %6.2f, 3.14159 pads to "  3.14". %-3d pads 7 on the right, %04X gives 00FF and %g
        // gives 0.0001234, and the return value is the length written.
        Assert.Equal("z=  3.14|7  |00FF|-42|0.0001234|%", new string(dest));
        Assert.Equal(n, new string(dest).Length);
    }

    [Theory]
    [InlineData(10uL, 6, "abcdef")]
    [InlineData(6uL, 6, "abcdef")]
    [InlineData(4uL, -1, "abcd")]
    public void BoundedFormatStopsAtTheCount(ulong count, int result, string written)
    {
        // The '#' fill shows whether a terminator was written. With count 10 it is, and 6 is
        // returned. With count 6 all six characters fit but no terminator does. With count 4
        // output stops at abcd and -1 is returned.
        sbyte* dest = (sbyte*)Module1.malloc(16);
        for (int i = 0; i < 16; i++) dest[i] = (sbyte)'#';
        long arg = (long)Ansi("def");
        Assert.Equal(result, Module1.__insecure__vsnprintf(dest, count, Ansi("abc%s"), (sbyte*)&arg));
        string text = new string(dest, 0, 7);
        Assert.Equal(written, text.Substring(0, written.Length));
        Assert.Equal(count > 6 ? '\0' : '#', text[written.Length]);
    }
}
