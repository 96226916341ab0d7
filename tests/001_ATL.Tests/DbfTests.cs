/*
 * Writes a small DBF-shaped file to a temporary path through the SA file hooks, then fills a
 * DBFInfo record by raw byte offsets so Module1's attribute readers can be checked against it. The
 * constructor writes and closes the file, reopens it for reading and stores that handle in the
 * record. It also stores the hook pointers, the record layout and a record buffer there. The tests
 * then read records and fields, including ones out of range or past the end of the file, and
 * Dispose closes the handle and deletes the file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

// The DBF attribute readers on the 64-bit record, reading a file through the SA file hooks.
public unsafe class DbfTests : IDisposable
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int* OpenHook(sbyte* name, sbyte* access);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate uint ReadHook(void* p, uint size, uint n, int* file);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate uint SeekHook(int* file, uint offset, int whence);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate uint TellHook(int* file);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int FileHook(int* file);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int RemoveHook(sbyte* name);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate void ErrorHook(sbyte* message);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate double AtofHook(sbyte* text);

    private static string lastError;
    /// <summary>
    /// The static array keeps the delegates alive while their native pointers sit in the record,
    /// and the array order is the slot order. The error hook saves the message. The number parser
    /// uses the invariant culture, so 12.75 parses the same in any locale.
    /// </summary>
    private static readonly Delegate[] hooks =
    {
        new OpenHook(Module1.SADFOpen), new ReadHook(Module1.SADFRead), new ReadHook(Module1.SADFWrite),
        new SeekHook(Module1.SADFSeek), new TellHook(Module1.SADFTell), new FileHook(Module1.SADFFlush),
        new FileHook(Module1.SADFClose), new RemoveHook(Module1.SADRemove),
        new ErrorHook(m => lastError = new string(m)),
        new AtofHook(t => double.Parse(new string(t), CultureInfo.InvariantCulture)),
    };

    private const int Header = 12, RecordLength = 15;
    private readonly string path = Path.Combine(Path.GetTempPath(), "001_dbf_" + Guid.NewGuid().ToString("N") + ".dbf");
    private readonly DBFInfo* dbf;

    private static sbyte* Ansi(string s) => (sbyte*)Marshal.StringToHGlobalAnsi(s);

    public DbfTests()
    {
        // A header of 12 bytes, then records of 15: deletion flag, NAME (8) at 1, VALUE (6) at 9.
        byte[] data = Encoding.ASCII.GetBytes("HHHHHHHHHHHH" + " Pino    12.75 " + " Roble     -3.9");
        int* file = Module1.SADFOpen(Ansi(path), Ansi("wb"));
        fixed (byte* d = data)
        {
            // Like fwrite, the write hook returns the number of whole items written: here one item
            // of 42 bytes (12 + 2 * 15).
            Assert.Equal(1u, Module1.SADFWrite(d, (uint)data.Length, 1, file));
        }
        Assert.Equal(0, Module1.SADFFlush(file));
        Assert.Equal((uint)data.Length, Module1.SADFTell(file));
        Assert.Equal(0, Module1.SADFClose(file));

        byte* r = (byte*)Module1.malloc((ulong)sizeof(DBFInfo));
        for (int i = 0; i < sizeof(DBFInfo); i++) r[i] = 0;
        // The ten hooks fill the pointer slots from offset 0 to 72 in the array's order.
        for (int i = 0; i < 10; i++) *(IntPtr*)(r + i * 8) = Marshal.GetFunctionPointerForDelegate(hooks[i]);
        *(int**)(r + 80) = Module1.SADFOpen(Ansi(path), Ansi("rb"));
        *(int*)(r + 88) = 3; // one record more than the file holds
        *(int*)(r + 92) = RecordLength;
        *(int*)(r + 96) = Header;
        *(int*)(r + 100) = 2;
        // Record n starts at 12 + 15 * n, so record 1's VALUE field begins at 12 + 15 + 9 = 36.
        int* offsets = (int*)Module1.malloc(8), sizes = (int*)Module1.malloc(8);
        offsets[0] = 1; offsets[1] = 9; sizes[0] = 8; sizes[1] = 6;
        *(int**)(r + 104) = offsets;
        *(int**)(r + 112) = sizes;
        *(int*)(r + 144) = -1;
        *(void**)(r + 152) = Module1.malloc(RecordLength);
        dbf = (DBFInfo*)r;
    }

    public void Dispose()
    {
        Module1.SADFClose(*(int**)((byte*)dbf + 80));
        Module1.SADRemove(Ansi(path));
    }

    [Fact]
    public void AttributesReadBackFromTheFile()
    {
        // Trailing spaces are dropped from "Pino    ". The integer reader truncates toward zero,
        // so 12.75 gives 12 and "  -3.9" gives -3.
        Assert.Equal("Pino", new string(Module1.DBFReadStringAttribute(dbf, 0, 0)));
        Assert.Equal(12.75, Module1.DBFReadDoubleAttribute(dbf, 0, 1));
        Assert.Equal("Roble", new string(Module1.DBFReadStringAttribute(dbf, 1, 0)));
        Assert.Equal(-3, Module1.DBFReadIntegerAttribute(dbf, 1, 1));
        Assert.Equal(12, Module1.DBFReadIntegerAttribute(dbf, 0, 1));
    }

    [Theory]
    [InlineData(-1, 0)]
    [InlineData(3, 0)]
    [InlineData(0, 2)]
    [InlineData(0, -1)]
    public void OutOfRangeRecordOrFieldGivesNothing(int record, int field)
    {
        // Record -1, record 3 (the count is 3, so records run 0 to 2), field -1 and field 2 (there
        // are two fields) all give null and 0.0.
        Assert.True(Module1.DBFReadStringAttribute(dbf, record, field) == null);
        Assert.Equal(0.0, Module1.DBFReadDoubleAttribute(dbf, record, field));
    }

    [Fact]
    public void ARecordPastTheEndOfTheFileIsReported()
    {
        lastError = null;
        // Record 2 lies within the stated count but past the file's two records. The read fails,
        // returns 0 and reports through the error hook, and a later read of record 0 still
        // succeeds.
        Assert.Equal(0, Module1.DBFReadIntegerAttribute(dbf, 2, 1));
        Assert.Equal("DBFReadAttribute(2): the record cannot be read.", lastError);
        Assert.Equal("Pino", new string(Module1.DBFReadStringAttribute(dbf, 0, 0)));
    }

    [Fact]
    public void FileHooksReportFailures()
    {
        Assert.True(Module1.SADFOpen(Ansi(path + ".none"), Ansi("rb")) == null);
        // An unknown whence of 99 makes the seek hook return all bits set, the unsigned form of
        // -1.
        Assert.Equal(4294967295u, Module1.SADFSeek(*(int**)((byte*)dbf + 80), 0, 99));
        // Removing succeeds once and fails the second time, because the file is already gone.
        Assert.Equal(0, Module1.SADRemove(Ansi(path)));
        Assert.NotEqual(0, Module1.SADRemove(Ansi(path)));
    }
}
