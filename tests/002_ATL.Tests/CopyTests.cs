/*
 * Checks the record copy routines byte by byte. Each source is filled with a nonzero pattern and
 * strings are written at their field offsets; after a copy, chosen offsets of the destination are
 * compared with the source. A matching value shows that a field was copied, and a mismatch or a 0
 * shows that it was skipped or cleared.
 */
using Xunit;

// Record copies.
public unsafe class CopyTests
{
	/// <summary>
	/// Bytes run 1..250 and repeat, so no source byte is 0 and a copied field can always be told
	/// from a cleared one.
	/// </summary>
	static byte* Pattern(int size)
	{
		byte* p = N.Alloc(size);
		for (int i = 0; i < size; i++) p[i] = (byte)(i % 250 + 1);
		return p;
	}

	[Fact]
	public void RecordCopies()
	{
		byte* s = Pattern(2800), d = N.Alloc(2800);
		N.Str(s + 4, "area"); N.Str(s + 2020, "capa"); N.Str(s + 2277, "b"); N.Str(s + 2533, "c");
		Module1.CopyCBorrarArea((CBorrarArea*)d, (CBorrarArea*)s);
		// The strings at 4 and 2533, the int at 2008 and the byte at 2019 all reach the
		// destination.
		Assert.True(N.Str(d + 4) == "area" && N.Str(d + 2533) == "c" && *(int*)(d + 2008) == *(int*)(s + 2008) && d[2019] == s[2019]);

		s = Pattern(840); d = N.Alloc(840);
		N.Str(s + 33, "t1"); N.Str(s + 289, "t2"); N.Str(s + 552, "t3");
		Module1.CopyCLineasTaludes((CLineasTaludes*)d, (CLineasTaludes*)s);
		Assert.True(N.Str(d + 552) == "t3" && *(double*)(d + 832) == *(double*)(s + 832) && d[32] == s[32]);

		s = Pattern(24); d = N.Alloc(24);
		Module1.CopyCPonerElevacion((CPonerElevacion*)d, (CPonerElevacion*)s);
		Assert.True(*(double*)(d + 8) == *(double*)(s + 8) && d[18] == s[18]);

		s = Pattern(16); d = N.Alloc(16);
		Module1.CopyCPosicion((CPosicion*)d, (CPosicion*)s);
		// Bytes 4 and 9 are copied, while byte 10, which is 11 in the source, is not.
		Assert.True(d[4] == s[4] && d[9] == s[9] && d[10] == 0);

		s = Pattern(1048); d = N.Alloc(1048);
		N.Str(s + 4, "a"); N.Str(s + 260, "b"); N.Str(s + 516, "c"); N.Str(s + 772, "dd");
		Module1.CopyCPuntoExplode((CPuntoExplode*)d, (CPuntoExplode*)s);
		Assert.True(N.Str(d + 772) == "dd" && *(int*)(d + 1040) == *(int*)(s + 1040));

		s = Punto(); d = N.Alloc(272);
		CPunto.CopyFrom((CPunto*)d, (CPunto*)s);
		Assert.True(N.Str(d + 168) == "descr" && *(double*)(d + 232) == *(double*)(s + 232) && *(int*)(d + 264) == *(int*)(s + 264));
		CPunto.Release((CPunto*)d);

		s = N.Alloc(4); d = N.Alloc(4);
		Module1.AtlSetString(s, "texto");
		ATL.Holder.CopyFrom((ATL.Holder*)d, (ATL.Holder*)s);
		// The copy holds the same text, but its first int differs from the source's, so the two
		// holders do not share it; Release sets it to 0.
		Assert.True(Module1.AtlGetString(d) == "texto" && *(int*)d != *(int*)s);
		ATL.Holder.Release((ATL.Holder*)d);
		Assert.Equal(0, *(int*)d);
	}

	static byte* Punto()
	{
		byte* s = Pattern(272);
		N.Str(s + 48, "name"); N.Str(s + 63, "code"); N.Str(s + 168, "descr");
		return s;
	}

	// Which parts of a point each copy takes: the flag at 8 and strings, and the coordinate pairs.
	[Theory]
	[InlineData(0, true, true)]
	[InlineData(1, false, false)]
	[InlineData(2, true, false)]
	public void PointCopyParts(int which, bool strings, bool pairs)
	{
		byte* s = Punto(), d = N.Alloc(272);
		if (which == 0) Module1.CopyCPunto((CPunto*)d, (CPunto*)s);
		else if (which == 1) Module1.CopyCPuntoScalars((CPunto*)d, (CPunto*)s);
		else Module1.CopyCPuntoWithoutPairs((CPunto*)d, (CPunto*)s);
		// Every variant copies the double at 256. They differ only in the flag at 8 with the
		// strings, and in the pairs at 128.
		Assert.Equal(*(double*)(s + 256), *(double*)(d + 256));
		Assert.Equal(strings, N.Str(d + 63) == "code" && d[8] == s[8]);
		Assert.Equal(pairs, *(double*)(d + 128) == *(double*)(s + 128));
	}

	// Contour settings: CopyCPropCurvaNivel copies all, CopyCPropCurvaNivelHead the fields 8..56,
	// CopyCPropCurvaNivelBlock the block 224..248, CopyCPropCurvaNivelTableAndBlock table and block.
	[Theory]
	[InlineData(0, true, true, true)]
	[InlineData(1, true, false, false)]
	[InlineData(2, false, false, true)]
	[InlineData(3, false, true, true)]
	public void ContourSettingsCopyParts(int which, bool head, bool table, bool block)
	{
		byte* s = Pattern(256), d = N.Alloc(256);
		CPropCurvaNivel* a = (CPropCurvaNivel*)d, b = (CPropCurvaNivel*)s;
		if (which == 0) Module1.CopyCPropCurvaNivel(a, b); else if (which == 1) Module1.CopyCPropCurvaNivelHead(a, b); else if (which == 2) Module1.CopyCPropCurvaNivelBlock(a, b); else Module1.CopyCPropCurvaNivelTableAndBlock(a, b);
		Assert.Equal(head, *(int*)(d + 52) == *(int*)(s + 52));
		Assert.Equal(table, *(double*)(d + 216) == *(double*)(s + 216));
		Assert.Equal(block, *(int*)(d + 244) == *(int*)(s + 244));
		// None of the four copies takes the first int, whose source bytes are 1, 2, 3 and 4.
		Assert.Equal(0, *(int*)d);
	}

	// CopyCVarTerrenoInterseccion clears the byte at 1096, CopyCTerrenoInterseccion from that record copies it,
	// CopyCTerrenoInterseccion from its own kind copies it and the profile list as new nodes.
	[Fact]
	public void TerrainIntersectionCopies()
	{
		byte* s = Pattern(1920), d = N.Alloc(1920);
		N.Str(s + 16, "x"); N.Str(s + 272, "y"); N.Str(s + 528, "z"); N.Str(s + 824, "w");
		Module1.CopyCVarTerrenoInterseccion((CVarTerrenoInterseccion*)d, (CVarTerrenoInterseccion*)s);
		Assert.True(d[1096] == 0 && N.Str(d + 824) == "w" && *(double*)(d + 1088) == *(double*)(s + 1088));
		Module1.CopyCTerrenoInterseccion((CTerrenoInterseccion*)d, (CVarTerrenoInterseccion*)s);
		Assert.Equal(s[1096], d[1096]);
		*(int*)(s + 1112) = 0; *(int*)(d + 1112) = 0;
		_PERFILL** head = (_PERFILL**)(s + 1112);
		Module1.AddPerfilNode((CPerfill*)(s + 1908), head, null, false, N.Pt(1, 2, 3), 10);
		Module1.AddPerfilNode((CPerfill*)(s + 1908), head, null, false, N.Pt(4, 5, 6), 20);
		Module1.AddPerfilNode((CPerfill*)(d + 1908), (_PERFILL**)(d + 1112), null, false, N.Pt(0, 0, 0), 99);
		Module1.CopyCTerrenoInterseccion((CTerrenoInterseccion*)d, (CTerrenoInterseccion*)s);
		byte* n = *(byte**)(d + 1112), m = *(byte**)(s + 1112);
		// The copy builds its own nodes: its head holds the first value, 10, and the next node
		// carries z = 6 from (4,5,6) at offset 16 and ends the list. The destination's old node
		// with 99 is no longer at the head.
		Assert.True(n != m && *(double*)(n + 24) == 10 && *(double*)(*(byte**)(n + 36) + 16) == 6);
		Assert.True(*(byte**)(*(byte**)(n + 36) + 36) == null && *(int*)(d + 1116) == *(int*)(s + 1116));
	}
}
