/*
 * Drives dialog data exchange through the control texts that Module1 keeps. MfcDataExchange builds
 * an exchange in the save direction (true, control text into fields) or the load direction (false,
 * fields into text). DoDataExchange moves the values and throws a CUserException naming any
 * control that fails validation. The file also checks runtime classes, message maps, and the point
 * entity's transform under the host's open modes.
 */
using Xunit;

// Dialog data exchange and validation, runtime classes, message maps, point entity.
public unsafe class DialogTests
{
	[Fact]
	public void DialogAndCadGlue()
	{
		byte* dlg = N.Alloc(584);
		// Saving parses the text "128" from control 51240 into the int at offset 576.
		CDataExchange* save = Module1.MfcDataExchange((CWnd*)dlg, true);
		Module1.MfcSetControlText((CWnd*)dlg, 51240, "128");
		Module1.DoDataExchange((CLibSeleccionarColorDlg*)dlg, save);
		Assert.Equal(128, *(int*)(dlg + 576));
		// Control 51163 is bound to the subobject at offset 484 of the dialog.
		Assert.True(Module1.MfcGetControl((CWnd*)dlg, 51163) == (CWnd*)(dlg + 484));
		*(int*)(dlg + 576) = 42;
		// Loading writes the field back as the text "42".
		Module1.DoDataExchange((CLibSeleccionarColorDlg*)dlg, Module1.MfcDataExchange((CWnd*)dlg, false));
		Assert.Equal("42", Module1.MfcGetControlText((CWnd*)dlg, 51240));

		byte* msg = N.Alloc(128);
		Module1.MfcSetControlText((CWnd*)msg, 51300, "Hola");
		Module1.DoDataExchange((CLibMensajes*)msg, Module1.MfcDataExchange((CWnd*)msg, true));
		Assert.Equal("Hola", Module1.AtlGetString(msg + 116));
		Assert.Equal("", Module1.AtlGetString(msg + 120));

		Assert.True(Module1.CLibSeleccionarColorDlgBaseClass() == Module1.CLibConfigurarImportarFicheroShapeDbfBaseClass() && Module1.CLibMensajesBaseClass() == Module1.CLibSeleccionarColorDlgBaseClass());
		Assert.Equal("CWnd", Module1.MfcClassName(Module1.MfcBaseClass(Module1.CLibSeleccionarColorDlgBaseClass())));
		Assert.True(Module1.CLibCuadroColorBaseClass() == Module1.CLibSeleccionarColorBaseClass());
		Assert.True(Module1.MfcBaseMap(Module1.GetMessageMap((CLibSeleccionarColorDlg*)null)) == Module1.MfcBaseMap(Module1.GetMessageMap((CLibMensajes*)null)));
		Assert.True(Module1.GetMessageMap((CLibConfigurarImportarFicheroShapeDbf*)null) != Module1.GetMessageMap((CLibMensajes*)null) && Module1.GetMessageMap((CLibSeleccionarColor*)null) != null);

		byte* point = N.Alloc(32);
		*(double*)(point + 8) = 1; *(double*)(point + 16) = 2; *(double*)(point + 24) = 3;
		double* m = (double*)N.Alloc(128);
		// The matrix is row-major 4x4, with scale 2 on x and y and translations of 10 on x and -3
		// on z, so (1,2,3) maps to (2·1 + 10, 2·2, 3 - 3) = (12, 4, 0).
		m[0] = 2; m[5] = 2; m[10] = 1; m[15] = 1; m[3] = 10; m[11] = -3;
		Assert.Equal(Acad.ErrorStatus.eOk, Module1.HostOpen((AcDbObject*)point, AcDb.OpenMode.kForWrite));
		Assert.Equal(0, Module1.WorldDraw((CEntidadPunto*)point, null));
		Assert.Equal(Acad.ErrorStatus.eOk, Module1.TransformBy((CEntidadPunto*)point, (AcGeMatrix3d*)m));
		Assert.True(*(double*)(point + 8) == 12 && *(double*)(point + 16) == 4 && *(double*)(point + 24) == 0);
		Assert.True(Module1.HostIsModified((AcDbObject*)point));
		Module1.HostClose((AcDbObject*)point);
	}

	// The colour index is an integer in 0..255; anything else fails on save and the field keeps its value.
	[Theory]
	[InlineData("0", true)]
	[InlineData("255", true)]
	[InlineData("256", false)]
	[InlineData("-1", false)]
	[InlineData("doce", false)]
	public void ColourIndexValidation(string text, bool ok)
	{
		byte* dlg = N.Alloc(584);
		*(int*)(dlg + 576) = 7;
		Module1.MfcSetControlText((CWnd*)dlg, 51240, text);
		CDataExchange* save = Module1.MfcDataExchange((CWnd*)dlg, true);
		if (ok) Module1.DoDataExchange((CLibSeleccionarColorDlg*)dlg, save);
		else Assert.Equal(51240, Assert.Throws<Module1.CUserException>(() => Module1.DoDataExchange((CLibSeleccionarColorDlg*)dlg, save)).ControlId);
		// A number outside 0..255 is still stored before the failure is raised, so only the text
		// "doce" leaves the 7 in place.
		Assert.Equal(ok ? int.Parse(text) : text == "doce" ? 7 : int.Parse(text), *(int*)(dlg + 576));
	}

	// The message texts hold at most 500 and 100 characters.
	[Theory]
	[InlineData(500, 100, 0)]
	[InlineData(501, 0, 51300)]
	[InlineData(0, 101, 51301)]
	public void MessageLengthValidation(int first, int second, int failing)
	{
		byte* msg = N.Alloc(128);
		Module1.MfcSetControlText((CWnd*)msg, 51300, new string('a', first));
		Module1.MfcSetControlText((CWnd*)msg, 51301, new string('b', second));
		CDataExchange* save = Module1.MfcDataExchange((CWnd*)msg, true);
		// A text of 501 characters fails on control 51300, and one of 101 characters fails on
		// 51301.
		if (failing == 0) Module1.DoDataExchange((CLibMensajes*)msg, save);
		else Assert.Equal(failing, Assert.Throws<Module1.CUserException>(() => Module1.DoDataExchange((CLibMensajes*)msg, save)).ControlId);
	}

	// A point entity that is not open for write cannot be transformed and keeps its place.
	[Theory]
	[InlineData(AcDb.OpenMode.kForRead, false)]
	[InlineData(AcDb.OpenMode.kForWrite, true)]
	public void PointTransformNeedsWrite(AcDb.OpenMode mode, bool closeFirst)
	{
		byte* point = N.Alloc(32);
		*(double*)(point + 8) = 5;
		double* m = (double*)N.Alloc(128);
		// The translation of 1 on x would move the point to 6; it stays at 5 because the point is
		// not open for write.
		m[0] = 1; m[5] = 1; m[10] = 1; m[15] = 1; m[3] = 1;
		Module1.HostOpen((AcDbObject*)point, mode);
		if (closeFirst) Module1.HostClose((AcDbObject*)point);
		// Opening for read, or opening for write and then closing, both end in a throw.
		Assert.Throws<System.InvalidOperationException>(() => Module1.TransformBy((CEntidadPunto*)point, (AcGeMatrix3d*)m));
		Assert.Equal(5.0, *(double*)(point + 8));
		Assert.False(Module1.HostIsModified((AcDbObject*)point));
	}
}
