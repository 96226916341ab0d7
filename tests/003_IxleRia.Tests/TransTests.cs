/*
 * Drives Module1's cross-section list routines: AddTransNode overloads insert each record kind
 * into a doubly linked list through the address of its head, CountTransList counts the nodes, and
 * DeleteTransList frees a list and nulls its head. Records are read by byte offset, and Order
 * checks the back links while reading the node order.
 */
using Xunit;

/// <summary>Cross sections (CTrans).</summary>
public unsafe class TransTests
{
	/// <summary>
	/// Follows the next link at offset 12 and asserts that each node's back link at 16 names the
	/// node before it, null for the head, returning each node's leading int.
	/// </summary>
	static int[] Order(_TRANS* head)
	{
		var r = new System.Collections.Generic.List<int>();
		_TRANS* prev = null;
		for (_TRANS* n = head; n != null; prev = n, n = (_TRANS*)N.P(n, 12))
		{
			Assert.True(N.P(n, 16) == prev);
			r.Add(*(int*)n);
		}
		return r.ToArray();
	}

	[Fact]
	public void SectionsAreAddedCountedAndDeletedWithTheirProfiles()
	{
		CTrans* trans = N.New<CTrans>(1976);
		_PKTRANS* pks = null;
		_TRANS* sections = null;
		_PERF* perf = null;
		double* punto = stackalloc double[] { 10, 20, 30 };
		_BLOQUE* bloque = Module1.InitBloque(N.New<_BLOQUE>(56));
		// The first profile takes the point and the block, and only the first and third point
		// values are checked, at offsets 32 and 48.
		_PERF* p1 = Module1.AddTransNode(trans, &perf, null, false, punto, true, 7, -1, 2, false, null, bloque, 1, 0);
		// Passing p1 shows in the links: p2's offset 56 holds p1 and p1's offset 60 holds p2,
		// while the null block leaves p2's 20 null.
		_PERF* p2 = Module1.AddTransNode(trans, &perf, null, false, null, true, 8, -1, 2, false, p1, null, 2, 0);
		_TRANS* t = Module1.AddTransNode(trans, &sections, null, false, 0, true, false, perf);
		_PKTRANS* pk = Module1.AddTransNode(trans, &pks, null, false, 120.5, N.Str("PK 0+120"), 3, false, null, sections);

		Assert.Equal(new[] { 10.0, 30.0 }, new[] { N.D(p1, 32), N.D(p1, 48) });
		Assert.True(N.P(p1, 20) == bloque && N.I(p1, 4) == 7 && N.I(p1, 8) == 1);
		Assert.True(N.P(p2, 56) == p1 && N.P(p2, 20) == null && N.P(p1, 60) == p2);
		Assert.Equal(2, Module1.CountTransList(trans, perf));
		Assert.True(N.P(t, 8) == perf && N.P(pk, 272) == sections);
		Assert.Equal("PK 0+120", N.Str((byte*)pk + 9));
		Assert.Equal(120.5, *(double*)pk);
		Assert.Equal(3, N.I(pk, 268));

		Assert.True(Module1.DeleteTransList(trans, &pks));
		Assert.True(pks == null);
		Assert.Equal(0, Module1.CountTransList(trans, pks));
	}

	[Fact]
	public void NodesGoAtHeadMiddleAndTail()
	{
		_TRANS* head = null;
		_TRANS* a = Module1.AddTransNode(null, &head, null, false, 1, true, false, null);
		_TRANS* b = Module1.AddTransNode(null, &head, null, false, 2, true, false, null);
		// With insertar true the node goes before posicion: 3 before a becomes the head, and 4
		// before b sits between 1 and 2.
		Module1.AddTransNode(null, &head, a, true, 3, true, false, null);
		Module1.AddTransNode(null, &head, b, true, 4, true, false, null);
		Assert.Equal(new[] { 3, 1, 4, 2 }, Order(head));
		// Without insertar a node still goes before a posicion that is not the tail.
		Module1.AddTransNode(null, &head, a, false, 5, true, false, null);
		// b is the tail, so 6 is added after it and ends the list.
		Module1.AddTransNode(null, &head, b, false, 6, true, false, null);
		Assert.Equal(new[] { 3, 5, 1, 4, 2, 6 }, Order(head));
		Assert.Equal(6, Module1.CountTransList(null, head));
		Module1.DeleteTransList(null, &head);
		Assert.True(head == null);
	}

	[Fact]
	public void TaludAndGridListsKeepTheirLinksAndFreshRecordsOwnNothing()
	{
		_STPTALUDGRID* grid = null;
		double* des = stackalloc double[] { 1, 2, 3 };
		// g0 is inserted before g1 and becomes the head; it passes des only in the second pointer
		// slot, so 3.0 appears at 48 and offset 24 stays 0.
		_STPTALUDGRID* g1 = Module1.AddTransNode(null, &grid, null, false, des, null, true, Module1.InitBloque(N.New<_BLOQUE>(56)));
		_STPTALUDGRID* g0 = Module1.AddTransNode(null, &grid, g1, true, null, des, false, null);
		Assert.True(grid == g0 && N.P(g0, 56) == g1 && N.P(g1, 60) == g0);
		Assert.Equal(3.0, N.D(g0, 48));
		Assert.Equal(0.0, N.D(g0, 24));

		_STPTALUD* taludes = null;
		_STPTALUD* t1 = Module1.AddTransNode(null, &taludes, null, false, 4, 1, N.Str("desmonte"), true, false, 9, 2, grid);
		// A null name leaves an empty text at 4 and no grid at 280.
		_STPTALUD* t2 = Module1.AddTransNode(null, &taludes, null, false, 5, 1, null, false, false, 0, 0, null);
		Assert.Equal("desmonte", N.Str((byte*)t1 + 4));
		Assert.True(N.P(t1, 280) == grid && N.P(t2, 280) == null && N.P(t1, 284) == t2);
		Assert.Equal("", N.Str((byte*)t2 + 4));
		Assert.Equal(2, Module1.CountTransList(null, taludes));
		Assert.Equal(2, Module1.CountTransList(null, grid));
		Assert.True(Module1.DeleteTransList(null, &taludes));
		Assert.True(taludes == null);
	}

	[Fact]
	public void ConfigurationsAreFoundCountedByLastIndexAndActiveFlag()
	{
		CTrans* trans = N.New<CTrans>(1976);
		_CONFIGTRANS* head = null;
		foreach (int index in new[] { 4, 1, 0 })
		{
			_CONFIGTRANS* c = N.New<_CONFIGTRANS>(1064);
			*(int*)c = index;
			*((byte*)c + 528) = (byte)(index == 1 ? 0 : 1);
			N.P(c, 1056, head);
			head = c;
		}
		N.P(trans, 12, head);
		// Index 4 is the third node, and index 2 is absent, so FindConfig returns null for it.
		Assert.True(Module1.FindConfig(trans, 4) == N.P(N.P(head, 1056), 1056));
		Assert.True(Module1.FindConfig(trans, 2) == null);
		// The count follows the last node's index: 4 + 1 gives 5, though only three configurations
		// exist.
		Assert.Equal(5, Module1.GetConfigCount(trans));
		Assert.Equal(2, Module1.CountActiveConfigs(trans, head));
		Assert.Equal(3, Module1.CountTransList(trans, head));
		// Deleting through the head stored at offset 12 of the CTrans empties what FindConfig and
		// GetConfigCount read.
		Module1.DeleteTransList(trans, (_CONFIGTRANS**)((byte*)trans + 12));
		Assert.True(Module1.FindConfig(trans, 0) == null);
		Assert.Equal(0, Module1.GetConfigCount(trans));
	}

	[Fact]
	public void VolumeAndBlockListsReleaseTheirSubLists()
	{
		_VOL* vols = null;
		for (int i = 0; i < 2; i++)
		{
			_VOL* v = Module1.InitVol(N.New<_VOL>(528));
			_SUBVOL* s = Module1.InitSubVol(N.New<_SUBVOL>(120));
			// Each volume gets two sub-volumes linked at offset 112 and is prepended through its
			// link at 520.
			N.P(s, 112, Module1.InitSubVol(N.New<_SUBVOL>(120)));
			N.P(v, 512, s);
			N.P(v, 520, vols);
			vols = v;
		}
		Assert.Equal(2, Module1.CountTransList(null, vols));
		Assert.Equal(2, Module1.CountTransList(null, (_SUBVOL*)N.P(vols, 512)));
		Module1.DeleteTransList(null, &vols);
		Assert.True(vols == null);

		_TRNBLOQUE* bloques = N.New<_TRNBLOQUE>(272);
		_ITEMBLOQUE* item = Module1.InitItemBloque(N.New<_ITEMBLOQUE>(552));
		N.P(bloques, 256, item);
		Assert.Equal(1, Module1.CountTransList(null, (_ITEMBLOQUE*)N.P(bloques, 256)));
		Assert.Equal(1, Module1.CountTransList(null, bloques));
		Module1.DeleteTransList(null, &bloques);
		Assert.True(bloques == null);

		CTrans* trans = N.New<CTrans>(1976);
		_TRNRPKS* rp = Module1.InitTrnRpks(N.New<_TRNRPKS>(276));
		// The new station record goes into the list whose head lives at offset 260 of rp, and rp
		// itself still counts as one record.
		Module1.AddRpksNode(null, (_RPKS**)((byte*)rp + 260), null, false, 10, false, 0, 1, 1);
		Assert.Equal(1, Module1.CountTransList(trans, rp));
		Module1.DeleteTransList(trans, &rp);
		Assert.True(rp == null);
	}
}
