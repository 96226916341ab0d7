/*
 * Drives the MFC and CAD host glue on zero-filled malloc'd objects and reads the results back
 * through Module1's inspection calls: dialog end codes, default-handler counts, message maps,
 * resource tables, and the object table that maps ids to objects and their classes. An object must
 * be registered with HostAddObject before it can be opened by id, and an open object stays open
 * until EntityClose, so the order of opens and closes in each test matters.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class GlueTests
{
    /// <summary>
    /// Zero-fills size bytes from Module1.malloc so that each field of the object reads 0 before
    /// the glue touches it.
    /// </summary>
    private static T* New<T>(int size) where T : unmanaged
    {
        var p = (byte*)Module1.malloc((ulong)size);
        for (int i = 0; i < size; i++)
        {
            p[i] = 0;
        }
        return (T*)p;
    }

    // The dialogs' close, confirm and command routes end them with their codes.
    [Fact]
    public void DialogRoutesEndWithTheirCodes()
    {
        var about = New<CAcercaDe>(8);
        Module1.Destroy(about);
        Assert.True(Module1.MfcIsDestroyed(about));
        Module1.AcercaDeOnClose(about);
        Assert.Equal(1, Module1.MfcDialogEndCode((CDialog*)about));

        var solids = New<CDibujarSolidosDlg>(8);
        // A dialog that has not ended reports -1; posting its command then ends it with 3034.
        Assert.Equal(-1, Module1.MfcDialogEndCode((CDialog*)solids));
        Module1.PostDrawSolidsCommand(solids);
        Assert.Equal(3034, Module1.MfcDialogEndCode((CDialog*)solids));

        var grid = New<CExportarFicheroRejillaDlg>(8);
        Module1.PostExportGridCommand(grid);
        Assert.Equal(1058, Module1.MfcDialogEndCode((CDialog*)grid));
        // The dialog records only the template id's low 16 bits, so 0x10005 is kept as 5.
        Assert.Equal(1, Module1.CreateDialogFromTemplate((CDialog*)grid, 0x10005u, null));
        Assert.Equal(5u, Module1.MfcDialogTemplate((CDialog*)grid));
    }

    [Fact]
    public void CoordinateWindowClosesOnlyOnSysCommandClose()
    {
        var w = New<CVentanaCoordenadasDlg>(8);
        // A command code other than SC_CLOSE passes to the default handler, which counts one call;
        // the close route afterwards leaves that count at 1.
        Module1.VentanaCoordenadasOnCommand(w, 61472u, 0);
        Assert.Equal(1, Module1.MfcDefaultCalls(w));
        // SC_CLOSE goes to the window's own close, which is native code not in these sources.
        Assert.Throws<EntryPointNotFoundException>(() => Module1.VentanaCoordenadasOnCommand((CVentanaCoordenadasDlg*)(IntPtr)w, 61536u, 0));
        Assert.Equal(1, Module1.MfcDefaultCalls(w));
    }

    [Fact]
    public void EachClassHasItsOwnMessageMapAndRuntimeClass()
    {
        AFX_MSGMAP* spacing = Module1.GetMessageMap((CIntroducirEquidistanciaDlg*)null);
        Assert.True(spacing == Module1.GetMessageMap((CIntroducirEquidistanciaDlg*)null));
        Assert.True(spacing != Module1.GetMessageMap((CIntroducirZetaDlg*)null));
        // A dialog's map chains to CDialog's, a property page's through CPropertyPage's to it.
        AFX_MSGMAP* dialogMap = *(AFX_MSGMAP**)spacing;
        Assert.True(dialogMap == *(AFX_MSGMAP**)*(AFX_MSGMAP**)Module1.GetMessageMap((CMDTPlano*)null));
        Assert.True(Module1.GetMessageMap((CTree*)null) != null && *(AFX_MSGMAP**)Module1.GetMessageMap((CTree*)null) == *(AFX_MSGMAP**)dialogMap);
        // The base-class record's first field points to its ANSI class name.
        Assert.Equal("CDialog", Marshal.PtrToStringAnsi(*(IntPtr*)Module1.CIntroducirEquidistanciaDlgBaseClass()));
        Assert.Equal("CPropertyPage", Marshal.PtrToStringAnsi(*(IntPtr*)Module1.CMDTPlanoBaseClass()));
        Assert.Equal("CWnd", Marshal.PtrToStringAnsi(*(IntPtr*)Module1.CLibCuadroColorBaseClass()));
    }

    [Theory]
    [InlineData(0, 0L)]
    [InlineData(1, 1L)]
    [InlineData(-7, 1L)]
    public void KeepFocusRepliesFollowTheFlag(int flag, long expected)
    {
        Module1.ConservarFocus = flag;
        // Any nonzero flag answers 1 and zero answers 0, whatever the two arguments are. The
        // static flag is reset afterwards so that later tests start from 0.
        Assert.Equal(expected, Module1.GetProfileKeepFocusFlag(null, 9, 9));
        Assert.Equal(expected, Module1.ListaLineasGetFocusFlag(null, 0, 0));
        Assert.Equal(expected, Module1.CMDTGetFocusFlag(null, 0, 0));
        Module1.ConservarFocus = 0;
    }

    [Theory]
    [InlineData(0u, 1)]
    [InlineData(4u, 6)]
    [InlineData(0x24u, 6)]
    [InlineData(5u, 4)]
    public void MessageBoxAnswersWithTheDefaultButton(uint type, int answer)
    {
        // Type 0x24 answers like type 4, so the 0x20 bit does not change the button chosen. Each
        // call records its caption and text as "caption: text".
        fixed (char* text = "Texto", caption = "Aviso")
        {
            Assert.Equal(answer, Module1.ShowMessageBox(null, text, caption, type));
        }
        Assert.Equal("Aviso: Texto", Module1.mfcLastMessageBox);
    }

    [Fact]
    public void ResourcesLoadOnlyWhenTheModuleHoldsThem()
    {
        var menu = New<CMenu>(16);
        // Only the low 16 bits pick the resource: 0x10083 loads once 0x83 is registered, and the
        // menu's field at offset 8 is then nonzero.
        Assert.Equal(0, Module1.LoadMenuResource(menu, 0x10083u));
        Module1.MfcAddMenuResource(0x83u);
        Assert.Equal(1, Module1.LoadMenuResource(menu, 0x10083u));
        Assert.NotEqual(0L, *(long*)((byte*)menu + 8));

        var text = New<ATL.CString>(8);
        // An id with no registered string returns false; after registration, the CString's first
        // field points to the ANSI text.
        Assert.False(Module1.LeeString(51999u, text, 1, 1));
        Module1.MfcAddStringResource(51998u, "Cota");
        Assert.True(Module1.LeeString(51998u, text, 1, 1));
        Assert.Equal("Cota", Marshal.PtrToStringAnsi(*(IntPtr*)text));
    }

    // Entities, objects, vertices, block records and attributes are opened by id.
    [Fact]
    public void CadObjectsOpenByIdWithTheirClassAndClose()
    {
        var entity = New<AcDbEntity>(8);
        var record = New<AcDbBlockTableRecord>(8);
        AcDbObjectId entityId, recordId, copy;
        // Each object is registered with a class descriptor, which the typed opens later check
        // against.
        Module1.HostAddObject(&entityId, entity, Module1.AcDbAttributeDesc());
        Module1.HostAddObject(&recordId, record, Module1.AcDbBlockTableRecordDesc());

        AcDbEntity* opened;
        Assert.Equal(Acad.ErrorStatus.eOk, Module1.acdbOpenObject(&opened, entityId, AcDb.OpenMode.kForRead));
        Assert.True(opened == entity);
        // An open object cannot be opened again, even for read: the second open fails with
        // eWasOpenForWrite and sets the out pointer to null until EntityClose.
        Assert.Equal(Acad.ErrorStatus.eWasOpenForWrite, Module1.acdbOpenObject(&opened, entityId, AcDb.OpenMode.kForRead));
        Assert.True(opened == null);
        Module1.EntityClose(entity);

        AcDbAttribute* attribute;
        Assert.Equal(Acad.ErrorStatus.eOk, Module1.OpenAttributeForRead(&attribute, entityId, AcDb.OpenMode.kForRead, false));
        Module1.EntityClose((AcDbEntity*)attribute);
        AcDbBlockTableRecord* btr;
        // Opens check the registered class: the attribute id fails as a block table record or a
        // vertex, and the record id fails as an entity.
        Assert.Equal(Acad.ErrorStatus.eNotThatKindOfClass, Module1.OpenBlockTableRecordForRead(&btr, entityId, AcDb.OpenMode.kForRead, false));
        Assert.Equal(Acad.ErrorStatus.eOk, Module1.OpenBlockTableRecordForRead(&btr, recordId, AcDb.OpenMode.kForRead, false));
        Assert.Equal(Acad.ErrorStatus.eNotThatKindOfClass, Module1.acdbOpenObject(&opened, recordId, AcDb.OpenMode.kForRead));
        AcDb3dPolylineVertex* vertex;
        Assert.Equal(Acad.ErrorStatus.eNotThatKindOfClass, Module1.OpenPolyline3dVertex(&vertex, entityId, AcDb.OpenMode.kForRead, false));

        Module1.HostErase(entityId);
        Assert.Equal(Acad.ErrorStatus.eWasErased, Module1.acdbOpenObject(&opened, entityId, AcDb.OpenMode.kForRead));
        // The erased object fails the plain open but opens when the last argument is true.
        Assert.Equal(Acad.ErrorStatus.eOk, Module1.OpenAttributeForRead(&attribute, entityId, AcDb.OpenMode.kForRead, true));

        Module1.CopyObjectId(&copy, &entityId);
        Assert.False(Module1.ObjectIdsNotEqual(&copy, &entityId));
        Assert.True(Module1.ObjectIdsNotEqual(&copy, &recordId));
        Module1.ClearObjectId(&copy);
        Assert.Equal(Acad.ErrorStatus.eNullObjectId, Module1.acdbOpenObject(&opened, copy, AcDb.OpenMode.kForRead));
    }

    [Fact]
    public void PointEntityDrawsOnlyWhileOpen()
    {
        var point = New<CEntidadPunto>(16);
        AcDbObjectId id;
        Module1.HostAddObject(&id, point, Module1.HostEntityClass());
        AcDbEntity* e;
        Module1.acdbOpenObject(&e, id, AcDb.OpenMode.kForRead);
        // WorldDraw succeeds only while the entity is open; after EntityClose it throws
        // InvalidOperationException.
        Assert.Equal(0, Module1.WorldDraw(point, null));
        Module1.EntityClose(e);
        Assert.Throws<InvalidOperationException>(() => Module1.WorldDraw((CEntidadPunto*)(IntPtr)point, null));

        double area = 7;
        // With a null entity, GetArea still returns eOk and overwrites the 7 with 0.
        Assert.Equal(Acad.ErrorStatus.eOk, Module1.GetArea(null, &area));
        Assert.Equal(0.0, area);
        Assert.Equal(1, Module1.IsPlanar((AcDbPolyline*)null));
        Assert.Equal(Acad.ErrorStatus.eNotApplicable, Module1.GetPlane(null, null, null));
        var reactor = New<AcEditorReactor>(8);
        Module1.Destroy(reactor);
        Assert.True(Module1.HostIsReleased(reactor));
    }
}
