/*
 * Checks a second library's Module1 by building records at fixed byte offsets through N and
 * comparing what the routines compute or relink. A few types, plus fopen and fclose, come from the
 * atl2 alias. Profiles made by Profile are read at stations, recomputed and freed. The other facts
 * cover TRN line parsing, file line reading, RPKS and language lists, bearings and offsets in
 * gons, the clothoid, and CArchive storing and loading. Several routines are called with a null
 * receiver.
 */
extern alias atl2;
using System;
using System.IO;
using Xunit;
using CGeometria = atl2::CGeometria;
using CClotoide = atl2::CClotoide;
using CFicheroIdioma = atl2::CFicheroIdioma;
using _CADENA = atl2::_CADENA;
using CArchive = atl2::CArchive;

/// <summary>Longitudinal profile, TRN lines, file lines, RPKS, geometry, clothoid, language, archive.</summary>
public unsafe class ProfileTests
{
	/// <summary>Vertices (pk, z) of tramo 0, linked next at 60 and previous at 64.</summary>
	static CLongitudinal* Profile(params double[] pkz)
	{
		// The 64-byte profile keeps its head vertex at 52 and its vertex count at 48; each 72-byte
		// vertex holds the pk at 8 and the elevation at 16.
		CLongitudinal* l = N.New<CLongitudinal>(64);
		_PERFILES* prev = null;
		for (int i = 0; i < pkz.Length; i += 2)
		{
			_PERFILES* p = N.New<_PERFILES>(72);
			N.D(p, 8, pkz[i]);
			N.D(p, 16, pkz[i + 1]);
			N.P(p, 64, prev);
			if (prev != null) N.P(prev, 60, p); else N.P(l, 52, p);
			prev = p;
		}
		// ComputeElevationAtPk reads this stored count; with a count of 1 it returns 0.
		N.I(l, 48, Module1.CountPerfilesList(l, (_PERFILES*)N.P(l, 52)));
		return l;
	}

	[Fact]
	public void ElevationAtAStationFollowsGradesAndTheVerticalCurve()
	{
		CLongitudinal* l = Profile(0, 100, 100, 110, 200, 100);
		Assert.Equal(3, N.I(l, 48));
		// The grade is +10 per 100 up to pk 100, so pk 50 gives 105.
		Assert.Equal(105.0, Module1.ComputeElevationAtPk(l, 0, 50, 0), 9);
		Assert.Equal(110.0, Module1.ComputeElevationAtPk(l, 0, 100, 0), 9);
		_PERFILES* v = (_PERFILES*)N.P(N.P(l, 52), 60);
		// A 40 m crest curve of radius 200 at pk 100: 0.25 below the grade line 10 m into it.
		N.D(v, 32, 40);
		N.D(v, 40, 200);
		// The curve spans pk 80 to 120. At pk 90, 10 m into it, the elevation is 10²/(2·200) =
		// 0.25 below the grade line of 109.
		Assert.Equal(108.75, Module1.ComputeElevationAtPk(l, 0, 90, 0), 9);
		// Last argument 1 gives the plain grade-line value, 100 + 0.1·90.
		Assert.Equal(109.0, Module1.ComputeElevationAtPk(l, 0, 90, 1), 9);
		Assert.Equal(108.75, Module1.ComputeElevationAtPk(l, 0, 110, 0), 9);
		Assert.Equal(0x1394, Module1.FreePerfilesList(l, (_PERFILES**)((byte*)l + 52)));
		Assert.Equal(0, N.I(l, 52));
	}

	[Theory]
	[InlineData(250.0, -1.0)] // past the last vertex
	[InlineData(-10.0, -1.0)] // before the first
	[InlineData(0.0005, 100.0)] // on a vertex, within 0.9 mm
	public void StationsOffTheProfileAndOnVertices(double pk, double expected)
	{
		CLongitudinal* l = Profile(0, 100, 100, 110, 200, 100);
		Assert.Equal(expected, Module1.ComputeElevationAtPk(l, 0, pk, 0), 9);
		N.I(l, 48, 1);
		Assert.Equal(0.0, Module1.ComputeElevationAtPk(l, 0, 50, 0));
	}

	[Fact]
	public void GradeAndCurveModesRecomputeTheVertex()
	{
		CLongitudinal* l = Profile(0, 100, 100, 110, 200, 100);
		_PERFILES* v = (_PERFILES*)N.P(N.P(l, 52), 60);
		// Stores 10 at 24, the rise of 10 over the 100 from the first vertex.
		Assert.True(Module1.RecomputeVertexGrade(l, v, 0));
		Assert.Equal(10.0, N.D(v, 24), 9);
		N.D(v, 32, 40);
		// A length of 40 over a grade change of 10 - (-10) = 20 per 100 gives a radius of 40 / 0.2
		// = 200, and the 1.0 at 48 equals 40·0.2/8.
		Assert.True(Module1.RecomputeVertexCurve(l, v, 3));
		Assert.Equal(200.0, N.D(v, 40), 9);
		Assert.Equal(1.0, N.D(v, 48), 9);
		// The curve overruns neither neighbour: no overlap kinds.
		Assert.Equal(0, *((byte*)v + 56) + *((byte*)v + 57));
		// A 250 m curve runs 125 each side of the vertex, past both neighbours, which are 100
		// away.
		N.D(v, 32, 250);
		Assert.True(Module1.CheckCurveOverlaps(l, v));
		Assert.Equal(2, (int)*((byte*)v + 56));
		Assert.False(Module1.CheckCurveOverlaps(l, null));
	}

	[Theory]
	[InlineData("*comentario", 20, 5.0)]
	[InlineData("   * con blancos", 20, 5.0)]
	[InlineData("\"Eje 1, inicio\",150.5", 0x1394, 150.5)]
	[InlineData("sin coma", 0x1394, 5.0)]
	public void TrnLinesAreParsed(string line, int result, double pk)
	{
		CTRN* trn = N.New<CTRN>(240);
		double valor = 5;
		// Lines starting with '*', after any blanks, return 20 and leave valor untouched. A quoted
		// name followed by a comma yields the number after the comma; a line with no comma leaves
		// 5.
		Assert.Equal(result, Module1.ParseTrnLine(trn, N.Str(line), &valor));
		Assert.Equal(pk, valor);
	}

	[Fact]
	public void TrnPointBeforeAnyChainageAndEmptySectionStoreNothing()
	{
		CTRN* trn = N.New<CTRN>(240);
		double valor = 1E+09;
		Assert.Equal(0x1394, Module1.ParseTrnLine(trn, N.Str("12.5,3"), &valor));
		Assert.Equal(0x1394, Module1.ParseTrnSection(trn, N.Str(" 100.0,0 ")));
		Assert.Equal(0x1394, Module1.ParseTrnSection(trn, N.Str("100.0")));
	}

	[Fact]
	public void FileLinesAreReadWithoutTheirEnds()
	{
		string path = Path.GetTempFileName();
		File.WriteAllBytes(path, System.Text.Encoding.ASCII.GetBytes("ab\r\n\ncd\nlast"));
		var f = atl2::Module1.fopen(N.Str(path), N.Str("rb"));
		CLeerLineaFichero* lector = N.New<CLeerLineaFichero>(8);
		// The FILE pointer goes at offset 4 as an int.
		N.I(lector, 4, (int)f);
		sbyte* linea = N.New<sbyte>(256);
		var lines = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 5; i++)
		{
			// Both \r\n and \n end a line, and an empty line comes back empty. The fifth call
			// still succeeds, with an empty string, at the end of the file.
			Assert.True(Module1.ReadLine(lector, linea));
			lines.Add(N.Str(linea));
		}
		atl2::Module1.fclose(f);
		File.Delete(path);
		Assert.Equal(new[] { "ab", "", "cd", "last", "" }, lines);
	}

	[Fact]
	public void RpksListTakesHeadMiddleAndTailAndIsFreed()
	{
		_RPKS* head = null;
		// A null node with false appends, giving a and then b. True inserts before the given node,
		// so 0 lands before a and 20 lands before b.
		_RPKS* a = Module1.AddRpksNode(null, &head, null, false, 10, false, 1, 2.5, 3.5);
		_RPKS* b = Module1.AddRpksNode(null, &head, null, false, 30, true, 0, 0, 0);
		Module1.AddRpksNode(null, &head, a, true, 0, false, 0, 0, 0);
		Module1.AddRpksNode(null, &head, b, true, 20, false, 0, 0, 0);
		var pks = new System.Collections.Generic.List<double>();
		_RPKS* prev = null;
		for (_RPKS* n = head; n != null; prev = n, n = (_RPKS*)N.P(n, 36))
		{
			Assert.True(N.P(n, 32) == prev);
			pks.Add(*(double*)n);
		}
		Assert.Equal(new[] { 0.0, 10, 20, 30 }, pks);
		Assert.Equal(new[] { 2.5, 3.5 }, new[] { N.D(a, 16), N.D(a, 24) });
		Assert.Equal(1, (int)*((sbyte*)a + 9));
		Assert.Equal(4, Module1.CountRpksList(null, head));
		Assert.True(Module1.FreeRpksList(null, &head));
		Assert.True(head == null);
	}

	[Theory]
	[InlineData(1, 1, 50)]
	[InlineData(1, -1, 150)]
	[InlineData(-1, -1, 250)]
	[InlineData(-1, 1, 350)]
	[InlineData(1, 0, 100)]
	[InlineData(-1, 0, 300)]
	[InlineData(0, -1, 200)]
	public void BearingsInGonsClockwiseFromNorth(double x, double y, double gon)
	{
		double* o = stackalloc double[] { 0, 0 };
		double* p = stackalloc double[] { x, y };
		// Gons run 400 to the circle, clockwise from north: east is 100, south 200 and west 300.
		Assert.Equal(gon, Module1.ComputeBearing(null, o, p), 9);
	}

	[Fact]
	public void OffsetsArcsAndPolarPoints()
	{
		double* o = stackalloc double[] { 0, 0 };
		double* r = stackalloc double[2];
		Module1.ComputePolarPoint(null, r, o, -10, 100);
		Assert.Equal(new[] { 10.0, 0.0 }, new[] { Math.Round(r[0], 9), Math.Round(r[1], 9) });
		// Offset -5 from a north-facing line through the origin lands at x = -5; offset 0 returns
		// -5001 instead.
		Assert.Equal(0x1394, Module1.ComputePerpendicularPoint(null, -5, o, 0, r));
		Assert.Equal(-5.0, r[0], 9);
		Assert.Equal(-5001, Module1.ComputePerpendicularPoint(null, 0, o, 0, r));
		double* p = stackalloc double[] { 0, 10 };
		double acimut;
		// The perpendicular to the line from the origin towards (0, 10), on side -1, points west,
		// at 300 gons.
		Assert.Equal(0x1394, Module1.ComputePerpendicularBearing(null, o, -1, p, &acimut));
		Assert.Equal(300.0, acimut, 9);
		Assert.Equal(-5001, Module1.ComputePerpendicularBearing(null, o, 0, p, &acimut));
		// A quarter of a radius-10 circle, clockwise from north of the centre, ends east of it.
		Assert.Equal(0x1394, Module1.ComputePointAlongArc(null, p, Math.PI * 5, 10, o, r));
		Assert.Equal(new[] { 10.0, 0.0 }, new[] { Math.Round(r[0], 9), Math.Round(r[1], 9) });
	}

	[Fact]
	public void ClothoidCoordinatesAndTangentAngle()
	{
		double x, y, tau, xc, retr, tc, tl;
		Assert.True(Module1.ClotoideSolveCoordinates(null, 50, -100, &x, &y, &tau, &xc, &retr, &tc, &tl));
		Assert.Equal(49.68840, x, 4);
		Assert.Equal(4.14810, y, 4);
		// The tangent angle is 50 / (2·100) = 0.25 rad, converted to gons.
		Assert.Equal(0.25 * 200 / Math.PI, tau, 9);
		Assert.Equal(x - Math.Sin(0.25) * 100, xc, 9);
		Assert.Equal(0.0, Module1.ClotoideSeriesX(null, 0, 100, 50));
		Assert.Equal(0.0, Module1.ClotoideSeriesY(null, 0, 100, 50));
	}

	[Fact]
	public void LanguageStringsAreListedAndSplitIntoLines()
	{
		CFicheroIdioma* idioma = N.New<CFicheroIdioma>(16);
		_CADENA** ini = (_CADENA**)((byte*)idioma + 8);
		// A null node with false appends a and then b, and c goes before b. The first string
		// pointer is stored at 0, next at 8 and previous at 12.
		_CADENA* a = Module1.AddCadenaNode(idioma, ini, null, false, (char*)1, (char*)2);
		_CADENA* b = Module1.AddCadenaNode(idioma, ini, null, false, (char*)3, (char*)4);
		_CADENA* c = Module1.AddCadenaNode(idioma, ini, b, true, (char*)5, (char*)6);
		Assert.True(*ini == a && N.P(a, 8) == c && N.P(c, 8) == b && N.P(b, 12) == c);
		Assert.Equal(5, N.I(c, 0));
		Assert.True(Module1.LastCadenaNode(idioma, *ini) == b && Module1.LastCadenaNode(idioma, null) == null);
		Assert.True(Module1.FreeCadenaList(idioma));
		Assert.True(*ini == null);

		string text = "uno\r\ndos\r\n\r\ntres";
		char* buf = N.New<char>(2 * text.Length + 2);
		for (int i = 0; i < text.Length; i++) buf[i] = text[i];
		N.P(idioma, 4, buf);
		N.I(idioma, 12, text.Length);
		char* linea = N.New<char>(1000);
		char* p = Module1.ReadFicheroIdiomaLine(idioma, buf, linea);
		Assert.Equal("uno", new string(linea));
		p = Module1.ReadFicheroIdiomaLine(idioma, p, linea);
		Assert.Equal("dos", new string(linea));
		// A blank line ends the reading.
		Assert.True(Module1.ReadFicheroIdiomaLine(idioma, p, linea) == null);
	}

	static CArchive* Archive(byte* buf, int size, bool loading)
	{
		// The current pointer is at 0, the end at 4, and a loading flag at 24.
		CArchive* ar = N.New<CArchive>(32);
		N.P(ar, 0, buf);
		N.P(ar, 4, buf + size);
		N.I(ar, 24, loading ? 1 : 0);
		return ar;
	}

	[Fact]
	public void ArchiveStoresAndLoadsWordsAndColourEntries()
	{
		// Three 4-byte words and two 96-byte colour entries fill 12 + 192 bytes exactly, so
		// storing ends with the current pointer at the end.
		byte* buf = N.New<byte>(12 + 2 * 96);
		int* words = stackalloc int[] { 7, -1, 1 << 30 };
		byte* colours = N.New<byte>(2 * 96);
		for (int i = 0; i < 2 * 96; i++) colours[i] = (byte)i;
		CArchive* store = Archive(buf, 12 + 2 * 96, false);
		Module1.SerializeElements(store, (void**)words, 3);
		Module1.SerializeElements(store, (CTreeCtrlX.Color_Font*)colours, 2);
		Assert.True(N.P(store, 0) == N.P(store, 4));

		int* back = stackalloc int[3];
		byte* colours2 = N.New<byte>(2 * 96);
		CArchive* load = Archive(buf, 12 + 2 * 96, true);
		Module1.SerializeElements(load, (void**)back, 3);
		Module1.SerializeElements(load, (CTreeCtrlX.Color_Font*)colours2, 2);
		Assert.Equal(new[] { 7, -1, 1 << 30 }, new[] { back[0], back[1], back[2] });
		Assert.Equal(191, colours2[191]);
		Module1.SerializeElements(load, (void**)null, 0);
	}

	[Fact]
	public void ArchiveErrors()
	{
		byte* buf = N.New<byte>(8);
		int* words = stackalloc int[3];
		// Loading 12 bytes from an 8-byte buffer throws with m_cause 3, and so does loading a
		// 96-byte entry. A null array with a nonzero count throws CInvalidArgException whether
		// storing or loading.
		Assert.Equal(3, Assert.Throws<CArchiveException>(() => Module1.SerializeElements(Archive(buf, 8, true), (void**)words, 3)).m_cause);
		Assert.Throws<CArchiveException>(() => Module1.SerializeElements(Archive(buf, 8, true), (CTreeCtrlX.Color_Font*)buf, 1));
		Assert.Throws<CInvalidArgException>(() => Module1.SerializeElements(Archive(buf, 8, false), (void**)null, 1));
		Assert.Throws<CInvalidArgException>(() => Module1.SerializeElements(Archive(buf, 8, true), (CTreeCtrlX.Color_Font*)null, 2));
	}
}
