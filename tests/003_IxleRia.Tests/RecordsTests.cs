/*
 * Exercises Module1's record routines on raw native memory, writing and reading fields by byte
 * offset. Each test lays out a record or chain, calls an init, free, count, clear or copy routine,
 * and checks the resulting fields. Free routines take the address of a list head, and the tests
 * check that the caller's head variable ends up null.
 */
extern alias atl2;
using Xunit;
using CPunto = atl2::CPunto;
using CMDTVar = atl2::CMDTVar;
using _PUNTOS = atl2::_PUNTOS;
using _CONTORNOS = atl2::_CONTORNOS;
using _MDTCONFIGURACION = atl2::_MDTCONFIGURACION;
using Planta = atl2::Planta;
using libreria = atl2::libreria;
using CAlineaciones = atl2::CAlineaciones;
using _ALINEACION = atl2::_ALINEACION;
using _PUNTOSREPLANTEO = atl2::_PUNTOSREPLANTEO;
using CCoordenadas = atl2::CCoordenadas;
using _EDITOR = atl2::_EDITOR;

/// <summary>Alignments, plan, volumes, terrain-model lists, CPunto copy, configuration.</summary>
public unsafe class RecordsTests
{
	[Fact]
	public void AlignmentListsAreFreedAndTheirHeadsCleared()
	{
		CAlineaciones* al = N.New<CAlineaciones>(8);
		_ALINEACION* a = (_ALINEACION*)N.Chain(3, 152, 144);
		_EJEV6* e = (_EJEV6*)N.Chain(2, 184, 176);
		_CADENAERRORES* c = (_CADENAERRORES*)N.Chain(2, 120, 112);
		_PUNTOSREPLANTEO* p = (_PUNTOSREPLANTEO*)N.Chain(2, 120, 108);
		_EDITOR* ed = (_EDITOR*)N.Chain(2, 120, 108);
		// Overloads chosen by the head's pointer type free each kind of alignment list through the
		// same call, and all four must return true.
		Assert.True(Module1.FreeAlineacionesList(al, &a) && Module1.FreeAlineacionesList(al, &e));
		Assert.True(Module1.FreeAlineacionesList(al, &c) && Module1.FreeAlineacionesList(al, &p));
		// A null CCoordenadas is accepted, and the call must return exactly 0x1394.
		Assert.Equal(0x1394, Module1.FreeEditorList((CCoordenadas*)null, &ed));
		Assert.True(a == null && e == null && c == null && p == null && ed == null);
	}

	[Fact]
	public void PlanStartsInItsDefaultStateAndItsListIsFreed()
	{
		Planta* planta = N.New<Planta>(120);
		// Filling every byte with 0xAB first means each asserted default must be written by
		// InitPlanta itself, not left over from zeroed memory.
		for (int i = 0; i < 120; i++) ((byte*)planta)[i] = 0xAB;
		Assert.Equal(5100, Module1.InitPlanta(planta));
		Assert.Equal(new[] { -1.0, -1.0, 0.0, 0.0 }, new[] { N.D(planta, 88), N.D(planta, 96), N.D(planta, 16), N.D(planta, 80) });
		Assert.Equal(0, N.I(planta, 104));
		Planta* next = N.New<Planta>(120);
		Module1.InitPlanta(next);
		// Linking a second initialised plan at offset 104 gives FreePlantaList a two-plan list to
		// release.
		N.P(planta, 104, next);
		Assert.Equal(0x1394, Module1.FreePlantaList((libreria*)null, &planta));
		Assert.True(planta == null);
	}

	[Fact]
	public void VolumesAndHaulsAreFreedWithTheirMoves()
	{
		CVolumen* vol = N.New<CVolumen>(8);
		N.P(vol, 4, N.Chain(3, 32, 28));
		// FreeVolumes releases the chain hanging at offset 4 and must also zero that pointer.
		Assert.True(Module1.FreeVolumes(vol));
		Assert.Equal(0, N.I(vol, 4));
		_TRANSPORTE* t = (_TRANSPORTE*)N.Chain(2, 56, 48);
		N.P(t, 40, N.Chain(2, 24, 16));
		N.P(t, 44, N.Chain(1, 24, 16));
		Assert.True(Module1.FreeList(vol, &t));
		Assert.True(t == null);
	}

	[Fact]
	public void TerrainModelListsAreCountedAndClearedWithTheConfiguration()
	{
		CMDTVar* mdt = N.New<CMDTVar>(656);
		Module1.InitMdt(mdt);
		N.P(mdt, 64, N.Chain(4, 40, 32));
		N.P(mdt, 68, N.Chain(2, 32, 24));
		N.P(mdt, 72, N.Chain(2, 32, 28));
		byte* haz = (byte*)N.Chain(2, 12, 4);
		N.P(haz, 0, N.Chain(2, 24, 16));
		N.P(mdt, 648, haz);
		byte* rotura = (byte*)N.Chain(1, 272, 264);
		N.P(rotura, 260, N.Chain(2, 32, 24));
		N.P(mdt, 76, rotura);
		byte* contornos = (byte*)N.Chain(3, 272, 264);
		N.P(contornos, 260, N.Chain(5, 40, 32));
		N.P(mdt, 80, contornos);
		byte* curvas = (byte*)N.Chain(1, 24, 16);
		N.P(curvas, 12, N.Chain(2, 40, 32));
		N.P(mdt, 84, curvas);
		N.I(mdt, 12, 9);
		N.D(mdt, 56, 3.5);
		// The configuration block starts at offset 88 of the model, and 516 is set to 2 so the
		// clear can be seen restoring it to 31.
		N.I((byte*)mdt + 88, 516, 2);

		Assert.Equal(4, Module1.CountList(mdt, (_PUNTOS*)N.P(mdt, 64)));
		Assert.Equal(5, Module1.CountList(mdt, (_PUNTOS*)N.P(contornos, 260)));
		// CountList picks its overload by pointer type: the contour chain counts 3, not the 5
		// points nested at its offset 260.
		Assert.Equal(3, Module1.CountList(mdt, (_CONTORNOS*)contornos));
		Module1.ClearMdt(mdt);
		foreach (int head in new[] { 64, 68, 72, 76, 80, 84, 648, 12 }) Assert.Equal(0, N.I(mdt, head));
		Assert.Equal(0.0, N.D(mdt, 56));
		Assert.Equal(31, N.I((byte*)mdt + 88, 516));
		Assert.Equal(30.0, N.D((byte*)mdt + 88, 528));
		// A second clear on an emptied model must not fault, and CountList of null gives 0.
		Module1.ClearMdt(mdt);
		Assert.Equal(0, Module1.CountList(mdt, (_PUNTOS*)null));
	}

	[Fact]
	public void ConfigurationInitEmptiesTheTextsAndSetsTheDefaults()
	{
		_MDTCONFIGURACION* c = N.New<_MDTCONFIGURACION>(536);
		N.Str(c, "capa");
		N.Str((byte*)c + 512, "x");
		N.I(c, 520, 4);
		// Both texts are seeded non-empty and 520 non-zero so the init visibly empties and resets
		// them.
		Assert.True(Module1.InitConfiguracion(c) == c);
		Assert.Equal("", N.Str(c));
		Assert.Equal("", N.Str((byte*)c + 512));
		Assert.Equal(new[] { 31, 0 }, new[] { N.I(c, 516), N.I(c, 520) });
		Assert.Equal(30.0, N.D(c, 528));
	}

	[Fact]
	public void PointCopyTakesTheFieldsStringsAndPairs()
	{
		CPunto* s = N.New<CPunto>(272);
		CPunto* t = N.New<CPunto>(272);
		N.Str((byte*)s + 48, "P12");
		N.Str((byte*)s + 63, "ARBOL");
		N.Str((byte*)s + 168, "junto al muro");
		// The target's 15-character text is longer than the 13-character source, so the copied
		// terminator lands at 181 and byte 182 still holds the old text's 15th character.
		N.Str((byte*)t + 168, "texto mas largo");
		N.D(s, 16, 101.5); N.D(s, 80, 1.25); N.D(s, 88, -2); N.D(s, 232, 7); N.D(s, 256, 0.5);
		N.I(s, 44, 3); N.I(s, 264, -8); *((byte*)s + 8) = 1;
		Assert.True(Module1.CopyCPunto(t, s) == t);
		Assert.Equal(new[] { "P12", "ARBOL", "junto al muro" }, new[] { N.Str((byte*)t + 48), N.Str((byte*)t + 63), N.Str((byte*)t + 168) });
		Assert.Equal(new[] { 101.5, 1.25, -2, 7, 0.5 }, new[] { N.D(t, 16), N.D(t, 80), N.D(t, 88), N.D(t, 232), N.D(t, 256) });
		Assert.Equal(new[] { 3, -8, 1 }, new[] { N.I(t, 44), N.I(t, 264), (int)*((byte*)t + 8) });
		// Bytes after the copied terminator keep the target's old text.
		Assert.Equal("o", N.Str((byte*)t + 182));
	}
}
