/*
 * Checks Module1's linked-list routines by reading and writing node fields at fixed byte offsets
 * with 4-byte pointers, so each layout here must match the native one. Lists are built either by
 * the routines themselves or by helpers that allocate zeroed nodes from the program's allocator,
 * which lets the program's own free routines release them. Also covered: reading a language buffer
 * line by line, and taking the top folder of an INI path.
 */
using Xunit;

// Profile, property-point, text and contour lists, and the frees; language file and INI path.
public unsafe class ListTests
{
	static double Pk(_PERFILL* n) => *(double*)((byte*)n + 24);
	/// <summary>
	/// Profile node links are the next pointer at 36 and the previous pointer at 32.
	/// </summary>
	static _PERFILL* Next(_PERFILL* n) => *(_PERFILL**)((byte*)n + 36);
	static _PERFILL* Prev(_PERFILL* n) => *(_PERFILL**)((byte*)n + 32);

	[Fact]
	public void ProfileInsertAtHeadMiddleTailAndRemove()
	{
		CPerfill* perfil = (CPerfill*)N.Alloc(8);
		_PERFILL** head = (_PERFILL**)N.Alloc(4);
		double* p = N.Pt(1, 2, 3);
		_PERFILL* a = Module1.AddPerfilNode(perfil, head, null, true, p, 10);
		_PERFILL* b = Module1.AddPerfilNode(perfil, head, null, false, p, 40);
		// Given a node, true inserts before it: c goes ahead of a and becomes the head, and d
		// lands between a and b. With no node and false, b is appended at the tail, so the final
		// order is c, a, d, b.
		_PERFILL* c = Module1.AddPerfilNode(perfil, head, a, true, p, 0);
		_PERFILL* d = Module1.AddPerfilNode(perfil, head, b, true, p, 20);
		Assert.True(*head == c && Next(c) == a && Next(a) == d && Next(d) == b && Next(b) == null);
		Assert.True(Prev(c) == null && Prev(a) == c && Prev(d) == a && Prev(b) == d);
		Assert.Equal(3.0, *(double*)((byte*)d + 16));
		// Removal returns the node after the removed one, or null at the tail, and repairs the
		// head and both links.
		Assert.True(Module1.RemovePerfilNode(perfil, head, c) == a && *head == a && Prev(a) == null);
		Assert.True(Module1.RemovePerfilNode(perfil, head, d) == b && Next(a) == b && Prev(b) == a);
		Assert.True(Module1.RemovePerfilNode(perfil, head, b) == null && Next(a) == null);
		Assert.Equal(5100, Module1.FreePerfilList(perfil, head));
		Assert.True(*head == null);
	}

	/// <summary>
	/// Builds a 304-byte node with x at 0, y at 8, a flag byte at 32, next at 296 and previous at
	/// 300. It is appended after LastPuntoPropNode, or stored as the head at list + 4 when the list
	/// is empty.
	/// </summary>
	static _PUNTOPROP* Prop(CPuntoProp* list, double x, double y, bool flag)
	{
		byte* n = (byte*)Module1.@new(304);
		for (int i = 0; i < 304; i++) n[i] = 0;
		*(double*)n = x; *(double*)(n + 8) = y; n[32] = (byte)(flag ? 1 : 0);
		_PUNTOPROP* last = Module1.LastPuntoPropNode(list);
		if (last == null) *(_PUNTOPROP**)((byte*)list + 4) = (_PUNTOPROP*)n;
		else { *(byte**)((byte*)last + 296) = n; *(_PUNTOPROP**)(n + 300) = last; }
		return (_PUNTOPROP*)n;
	}

	[Fact]
	public void PropertyPoints()
	{
		CPuntoProp* list = (CPuntoProp*)N.Alloc(16);
		Prop(list, 5, 1, true); Prop(list, 1, 1, false); Prop(list, 5.0004, 1.0004, true); Prop(list, 3, 9, false);
		Assert.Equal(4, Module1.CountPuntoPropList(list));
		Assert.Equal(2, Module1.CountMarkedPuntoProp(list));
		Assert.Equal(9.0, Module1.MaxPuntoPropValue(list, 1));
		// (5, 1) and (5.0004, 1.0004) differ by 0.0004 on each axis, under 0.001, so one of them
		// goes. Afterwards the list reads 1, 3, 5 by x from the head, and the survivor has x = 5
		// exactly.
		Assert.True(Module1.RemoveDuplicatePuntoProp(list, 0.001));
		Assert.Equal(3, Module1.CountPuntoPropList(list));
		_PUNTOPROP* n = *(_PUNTOPROP**)((byte*)list + 4);
		Assert.Equal(1.0, *(double*)n);
		n = Module1.RemovePuntoPropNode(list, n);
		Assert.True(*(_PUNTOPROP**)((byte*)list + 4) == n && *(double*)n == 3 && *(int*)((byte*)n + 300) == 0);
		Assert.Equal(5.0, *(double*)Module1.LastPuntoPropNode(list));
		Assert.True(Module1.FreePuntoPropList(list));
		Assert.Equal(0, Module1.CountPuntoPropList(list));
	}

	// SortPuntoPropList relinks by the chosen coordinate, both links kept consistent, equal values in order.
	[Theory]
	[InlineData(0, new double[] { 3, 1, 2 }, new double[] { 1, 2, 3 })]
	[InlineData(1, new double[] { 2, 2, 1 }, new double[] { 1, 2, 2 })]
	[InlineData(0, new double[] { 7 }, new double[] { 7 })]
	public void PropertyPointsSort(int cual, double[] values, double[] sorted)
	{
		CPuntoProp* list = (CPuntoProp*)N.Alloc(16);
		foreach (double v in values) Prop(list, v, v, false);
		Module1.SortPuntoPropList(list, cual);
		_PUNTOPROP* n = *(_PUNTOPROP**)((byte*)list + 4), prev = null;
		foreach (double v in sorted)
		{
			Assert.Equal(v, *(double*)n);
			Assert.True(*(_PUNTOPROP**)((byte*)n + 300) == prev);
			prev = n; n = *(_PUNTOPROP**)((byte*)n + 296);
		}
		Assert.True(n == null);
		Module1.FreePuntoPropList(list);
	}

	/// <summary>
	/// Builds count zeroed nodes of the given size, each pointing through the pointer at link to
	/// the node made before it; the last node made is the head.
	/// </summary>
	static byte* Chain(int size, int link, int count)
	{
		byte* head = null;
		for (int i = 0; i < count; i++) { byte* n = N.Alloc(size); *(byte**)(n + link) = head; head = n; }
		return head;
	}

	[Fact]
	public void TextsAndFrees()
	{
		byte** h = (byte**)N.Alloc(4);
		*h = Chain(600, 588, 3);
		// With three nodes linked at 588, the last node is two hops from the head.
		Assert.True(Module1.LastTextoNode((CTexto*)h, (_TEXTO*)*h) == (_TEXTO*)*(byte**)(*(byte**)(*h + 588) + 588));
		Assert.True(Module1.FreeTextoList((CTexto*)h, (_TEXTO**)h)); Assert.True(*h == null);
		*h = Chain(40, 32, 3); Assert.Equal(5100, Module1.FreeLines((CLineas*)h, (_LINEASS**)h)); Assert.True(*h == null);
		*h = Chain(120, 108, 2); Assert.True(Module1.FreeEditorList((CParcelario*)h, (_EDITOR**)h)); Assert.True(*h == null);
		*h = Chain(120, 108, 2); Assert.Equal(5100, Module1.FreeEditorList((CCoordenadas*)h, (_EDITOR**)h)); Assert.True(*h == null);
		*h = Chain(152, 144, 2); Assert.True(Module1.FreeAlineacionesList((CAlineaciones*)h, (_ALINEACION**)h)); Assert.True(*h == null);
		*h = Chain(184, 176, 2); Assert.True(Module1.FreeAlineacionesList((CAlineaciones*)h, (AxisNode**)h)); Assert.True(*h == null);
		*h = Chain(120, 112, 2); Assert.True(Module1.FreeAlineacionesList((CAlineaciones*)h, (ErrorStringNode**)h)); Assert.True(*h == null);
		*h = Chain(120, 108, 2); Assert.True(Module1.FreeAlineacionesList((CAlineaciones*)h, (_PUNTOSREPLANTEO**)h)); Assert.True(*h == null);
		*h = Chain(120, 104, 2); Assert.Equal(5100, Module1.FreePlantaList((libreria*)h, (Planta**)h)); Assert.True(*h == null);
		// Two parcels; the head carries a chain of three 48-byte nodes at 1120 and a one-parcel
		// chain at 1136.
		byte* parcel = Chain(1144, 1128, 2);
		*(byte**)(parcel + 1120) = Chain(48, 36, 3);
		*(byte**)(parcel + 1136) = Chain(1144, 1128, 1);
		*h = parcel; Assert.True(Module1.FreeParcels((CParcelario*)h, (PARCELA**)h)); Assert.True(*h == null);
		byte* planta = N.Alloc(120);
		*(int*)(planta + 104) = 7; *(double*)(planta + 96) = 5;
		Assert.Equal(5100, Module1.InitPlanta((Planta*)planta));
		Assert.True(*(int*)(planta + 104) == 0 && *(double*)(planta + 96) == -1);
	}

	/// <summary>
	/// Builds doubly linked 40-byte point nodes in argument order, with x at 0, y at 8, next at 32
	/// and previous at 36.
	/// </summary>
	static byte* Points(params double[] xy)
	{
		byte* head = null, last = null;
		for (int i = 0; i < xy.Length; i += 2)
		{
			byte* n = N.Alloc(40);
			*(double*)n = xy[i]; *(double*)(n + 8) = xy[i + 1];
			if (last == null) head = n; else { *(byte**)(last + 32) = n; *(byte**)(n + 36) = last; }
			last = n;
		}
		return head;
	}

	[Fact]
	public void ContourJoin()
	{
		// The contour list head is at 8. Each 272-byte contour keeps its points at 260, the next
		// contour at 264 and a closed flag byte at 257. The last point of closed lies 0.0005 from
		// its first.
		byte* juntar = N.Alloc(672);
		byte* closed = N.Alloc(272), open = N.Alloc(272), point = N.Alloc(272), single = N.Alloc(272);
		*(byte**)(closed + 260) = Points(0, 0, 1, 0, 1, 1, 0, 0.0005);
		*(byte**)(point + 260) = Points(5, 5, 5, 5);
		*(byte**)(single + 260) = Points(7, 7);
		*(byte**)(open + 260) = Points(0, 0, 1, 0);
		*(byte**)(juntar + 8) = closed; *(byte**)(closed + 264) = point; *(byte**)(point + 264) = single; *(byte**)(single + 264) = open;
		// Closed gets flagged and open does not. The contour of two identical points and the
		// one-point contour are unlinked, leaving closed followed by open.
		Assert.True(Module1.DetectClosedContours((CJuntar*)juntar));
		Assert.True(*(byte**)(juntar + 8) == closed && *(byte**)(closed + 264) == open);
		Assert.Equal(1, closed[257]); Assert.Equal(0, open[257]);
		// The last point of closed now has y = 1, so its closing point near (0, 0) was dropped.
		Assert.Equal(1.0, *(double*)((byte*)Module1.LastPuntosNode((CMDTVar*)(juntar + 16), *(int*)(closed + 260)) + 8));
	}

	[Fact]
	public void LanguageFileLines()
	{
		string text = "uno\r\ndos\n\ntres";
		char* buf = (char*)N.Alloc((text.Length + 1) * 2);
		for (int i = 0; i < text.Length; i++) buf[i] = text[i];
		// The buffer pointer goes at offset 4 and the length in characters at 12, both stored as
		// ints.
		byte* f = N.Alloc(16);
		*(int*)(f + 4) = (int)buf; *(int*)(f + 12) = text.Length;
		char* st = (char*)N.Alloc(1000);
		char* p = Module1.ReadFicheroIdiomaLine((CFicheroIdioma*)f, buf, st);
		// \r\n is consumed, so the next line starts at index 5. After "dos" the return is index
		// 10, past both \n, which skips the blank line.
		Assert.Equal("uno", new string(st)); Assert.True(p == buf + 5);
		p = Module1.ReadFicheroIdiomaLine((CFicheroIdioma*)f, p, st);
		Assert.Equal("dos", new string(st)); Assert.True(p == buf + 10);
		p = Module1.ReadFicheroIdiomaLine((CFicheroIdioma*)f, p, st);
		Assert.Equal("tres", new string(st));
		Assert.True(Module1.ReadFicheroIdiomaLine((CFicheroIdioma*)f, p, st) == null);
		*(byte**)(f + 8) = Chain(16, 8, 3);
		Assert.True(Module1.LastCadenaNode((CFicheroIdioma*)f, *(_CADENA**)(f + 8)) == *(_CADENA**)(*(byte**)(*(byte**)(f + 8) + 8) + 8));
		Assert.True(Module1.FreeCadenaList((CFicheroIdioma*)f)); Assert.Equal(0, *(int*)(f + 8));
	}

	[Theory]
	[InlineData("C:\\Prog\\cfg\\x.ini", true, "C:\\Prog\\")]
	[InlineData("\\\\srv\\share\\x.ini", true, "\\\\srv\\share\\")]
	[InlineData("C:\\x.ini", false, null)]
	[InlineData("x.ini", false, null)]
	public void IniPath(string path, bool ok, string dir)
	{
		byte* from = N.Alloc(300), to = N.Alloc(300);
		N.Str(from, path);
		// Keeps the path up to the first folder after the drive or the server share; a file at the
		// root, or with no folder, returns false.
		Assert.Equal(ok, Module1.GetTopFolder((CDirIni*)from, (sbyte*)from, (sbyte*)to));
		if (ok) Assert.Equal(dir, N.Str(to));
	}
}
