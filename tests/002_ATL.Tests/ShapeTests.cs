using System.IO;
using System.Text;
using Xunit;

// Shapefile and DBF reads through the default file hooks, byte reversal, resizing.
public unsafe class ShapeTests
{
	// A DBF record as the reader lays it out: hooks at 0, file at 40, two records of 15 bytes after
	// a 32-byte header, a 4-byte number field at 1 and a 10-byte text field at 5.
	static DBFInfo* OpenDbf(string path)
	{
		File.WriteAllBytes(path, Encoding.ASCII.GetBytes(new string('H', 32) + "   12 Alpha    " + " -3.5  Beta Gam"));
		byte* dbf = N.Alloc(120);
		Module1.SASetupDefaultHooks((SAHooks*)dbf);
		byte* name = N.Alloc(path.Length + 1), mode = N.Alloc(4);
		N.Str(name, path); N.Str(mode, "rb");
		*(int*)(dbf + 40) = (int)Module1.SADFOpen((sbyte*)name, (sbyte*)mode);
		*(int*)(dbf + 44) = 2; *(int*)(dbf + 48) = 15; *(int*)(dbf + 52) = 32; *(int*)(dbf + 56) = 2;
		int* offsets = (int*)N.Alloc(8), sizes = (int*)N.Alloc(8);
		offsets[0] = 1; sizes[0] = 4; offsets[1] = 5; sizes[1] = 10;
		*(int*)(dbf + 60) = (int)offsets; *(int*)(dbf + 64) = (int)sizes;
		*(int*)(dbf + 80) = -1; *(int*)(dbf + 88) = (int)N.Alloc(15);
		return (DBFInfo*)dbf;
	}

	[Fact]
	public void DbfAndShapeReads()
	{
		string path = Path.Combine(Path.GetTempPath(), "002_dbf_" + System.Guid.NewGuid() + ".dbf");
		DBFInfo* dbf = OpenDbf(path);
		Assert.Equal(2, Module1.DBFGetRecordCount(dbf));
		Assert.Equal(2, Module1.DBFGetFieldCount(dbf));
		Assert.Equal(12, Module1.DBFReadIntegerAttribute(dbf, 0, 0));
		Assert.Equal("Alpha", N.Str(Module1.DBFReadStringAttribute(dbf, 0, 1)));
		Assert.Equal(-3.5, Module1.DBFReadDoubleAttribute(dbf, 1, 0));
		Assert.Equal(-3, Module1.DBFReadIntegerAttribute(dbf, 1, 0));
		Assert.Equal("Beta Gam", N.Str(Module1.DBFReadStringAttribute(dbf, 1, 1)));
		Assert.Equal(0, Module1.SADFClose((int*)*(int*)((byte*)dbf + 40)));
		File.Delete(path);

		byte* shp = N.Alloc(136);
		*(int*)(shp + 56) = 9; *(int*)(shp + 48) = 5;
		for (int i = 0; i < 4; i++) { *(double*)(shp + 72 + i * 8) = -i; *(double*)(shp + 104 + i * 8) = i; }
		int count, type; double* min = (double*)N.Alloc(32), max = (double*)N.Alloc(32);
		Module1.SHPGetInfo((SHPInfo*)shp, &count, &type, min, max);
		Assert.True(count == 9 && type == 5 && min[2] == -2 && max[3] == 3);
		byte* obj = N.Alloc(48);
		foreach (int o in new[] { 12, 16, 24, 28, 32 }) *(int*)(obj + o) = (int)N.Alloc(16);
		Module1.SHPDestroyObject((SHPObject*)obj);

		int word = 0x01020304;
		Module1.ReverseBytes(4, &word);
		Assert.Equal(0x04030201, word);
		byte* m = (byte*)Module1.ResizeMemory(null, 4);
		m[3] = 77;
		m = (byte*)Module1.ResizeBuffer(m, 4096);
		Assert.Equal(77, m[3]);
		Module1.free(m);
	}

	// A field or record that is not there reads as 0, 0.0 and null.
	[Theory]
	[InlineData(0, 2)]
	[InlineData(0, -1)]
	[InlineData(2, 0)]
	[InlineData(-1, 1)]
	public void DbfMissingFieldOrRecord(int record, int field)
	{
		string path = Path.Combine(Path.GetTempPath(), "002_dbf_" + System.Guid.NewGuid() + ".dbf");
		DBFInfo* dbf = OpenDbf(path);
		Assert.Equal(0, Module1.DBFReadIntegerAttribute(dbf, record, field));
		Assert.Equal(0.0, Module1.DBFReadDoubleAttribute(dbf, record, field));
		Assert.True(Module1.DBFReadStringAttribute(dbf, record, field) == null);
		Module1.SADFClose((int*)*(int*)((byte*)dbf + 40));
		File.Delete(path);
	}

	// A record past the end of the file cannot be read: null, and the reader stays on no record.
	[Fact]
	public void DbfShortFile()
	{
		string path = Path.Combine(Path.GetTempPath(), "002_dbf_" + System.Guid.NewGuid() + ".dbf");
		DBFInfo* dbf = OpenDbf(path);
		*(int*)((byte*)dbf + 44) = 3;
		Assert.True(Module1.DBFReadStringAttribute(dbf, 2, 1) == null);
		Assert.Equal(-1, *(int*)((byte*)dbf + 80));
		Module1.SADFClose((int*)*(int*)((byte*)dbf + 40));
		File.Delete(path);
	}
}
