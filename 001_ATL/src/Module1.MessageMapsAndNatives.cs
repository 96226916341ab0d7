// The message maps of 001_ATL's classes, the joins to the same members in 002_ATL (geometry, the
// shapefile dialog, the library's window translation), the configuration reset, the DBF attribute
// read on the 64-bit record, and the native members whose bodies are not in these sources.
extern alias atl2;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>Nonzero while the program's windows keep the focus (their keep-focus replies read it).</summary>
	internal static int ConservarFocus;

	// ---- Geometry: the joins to 002_ATL's distance, bearing, polar point and collinearity test.

	internal static unsafe double ComputeDistance(CGeometria* self, double* p1, double* p2) => atl2::Module1.ComputeDistance(self, p1, p2);

	/// <summary>
	/// Passes the geometry object and both point pointers to 002_ATL unchanged, so the bearing's
	/// units and what each point pointer must address are settled there. Nothing is checked or
	/// converted on this side.
	/// </summary>
	internal static unsafe double ComputeBearing(CGeometria* self, double* p1, double* p2) => atl2::Module1.ComputeBearing(self, p1, p2);

	/// <summary>
	/// The result comes back through the result pointer, not as a return value. The caller supplies
	/// that storage and 002_ATL fills it in place, while distance and bearing go by value.
	/// </summary>
	internal static unsafe void ComputePolarPoint(CGeometria* self, double* result, double* origin, double distance, double bearing) => atl2::Module1.ComputePolarPoint(self, result, origin, distance, bearing);

	/// <summary>
	/// The sbyte answer is handed back exactly as 002_ATL returns it, with no conversion to bool.
	/// The precision argument is passed through without any range check here.
	/// </summary>
	internal static unsafe sbyte IsCollinear(CGeometria* self, double* p0, double* p1, double* p2, double precision) => atl2::Module1.IsCollinear(self, p0, p1, p2, precision);

	// ---- The shapefile import dialog's fill and save, and the library's window translation (002_ATL).

	internal static unsafe void FillControls(CLibConfigurarImportarFicheroShapeDbf* self) => atl2::Module1.FillControls(self);

	/// <summary>
	/// Takes the same dialog record type as FillControls. This side keeps no state between the two
	/// calls, so any order they need is kept by the caller and by 002_ATL.
	/// </summary>
	internal static unsafe void SaveControls(CLibConfigurarImportarFicheroShapeDbf* self) => atl2::Module1.SaveControls(self);

	/// <summary>
	/// Runs 002_ATL's managed member. This differs from TraducirVentana further down, which is a
	/// native import taking the same CDialog pointer.
	/// </summary>
	internal static unsafe void LibTraducirVentana(CDialog* dialog) => atl2::Module1.LibTraducirVentana(dialog);

	/// <summary>
	/// Resets the terrain model's configuration: both texts empty (first bytes at 0 and 512), 31 at
	/// 516, 0 at 520 and 30.0 at 528, as 003_IxleRia's of the same name does to the same record.
	/// </summary>
	internal static unsafe void ResetConfiguracion(_MDTCONFIGURACION* config)
	{
		*(sbyte*)config = 0;
		*(sbyte*)((byte*)config + 512) = 0;
		*(int*)((byte*)config + 516) = 31;
		*(int*)((byte*)config + 520) = 0;
		*(double*)((byte*)config + 528) = 30.0;
	}

	/// <summary>
	/// Reads field iField of record hEntity, as 002_ATL's attribute read does on the 32-bit record,
	/// here on the 64-bit DBF record: the hooks in ten 8-byte slots at 0 (open, read, write, seek,
	/// tell, flush, close, remove, error, number), the file at 80, the record count at 88, the
	/// record length at 92, the header length at 96, the field count at 100, the field offset and
	/// size arrays at 104 and 112, the current record number at 144 and its buffer at 152, the work
	/// field length and buffer at 160 and 168, and the number read last at 184. Type 78 ('N') gives a
	/// pointer to that number; otherwise the field text without its leading and trailing blanks. A
	/// record or field out of range, or a record that cannot be read, gives null.
	/// </summary>
	internal static unsafe void* DBFReadAttribute(DBFInfo* psDBF, int hEntity, int iField, sbyte chReqType)
	{
		// Every part of the DBF record is reached by byte offset from this base, following the
		// layout in the summary. psDBF must be non-null and point at that layout, because nothing
		// here checks it.
		byte* dbf = (byte*)psDBF;
		// Record numbers run from 0 to the count at 88 minus one. With 10 records, 0 to 9 pass,
		// while -1 or 10 return null before any file access.
		if (hEntity < 0 || hEntity >= *(int*)(dbf + 88))
		{
			// This rejection and the field one below return without calling the error hook. Only a
			// failed read is reported.
			return null;
		}
		// The same half-open check runs against the field count at 100, which keeps iField within
		// the offset and size arrays read below.
		if (iField < 0 || iField >= *(int*)(dbf + 100))
		{
			return null;
		}
		// The record length serves twice: as the number of bytes read and as the stride between
		// records in the seek position.
		int recordLength = *(int*)(dbf + 92);
		// One record buffer is shared by every call, and the number at 144 says which record it
		// currently holds.
		byte* record = *(byte**)(dbf + 152);
		// The file is skipped when the wanted record is already buffered, so reading several
		// fields of one record costs a single seek and read.
		if (*(int*)(dbf + 144) != hEntity)
		{
			// The seek position is record length times record number plus header length. For
			// example, length 50, header 161 and record 3 give 311. It is computed in int and cast
			// to uint for the seek hook, whose last argument 0 is passed as is.
			int* file = *(int**)(dbf + 80);
			((delegate* unmanaged[Cdecl]<int*, uint, int, uint>)*(void**)(dbf + 24))(file, (uint)(recordLength * hEntity + *(int*)(dbf + 96)), 0);
			// The read hook gets the buffer, the record length, a count of 1 and the file. The
			// read counts as good only when the hook reports exactly 1 item read.
			if (((delegate* unmanaged[Cdecl]<void*, uint, uint, int*, uint>)*(void**)(dbf + 8))(record, (uint)recordLength, 1u, file) != 1u)
			{
				// The error hook takes a C string, so the managed message is first copied into
				// unmanaged ANSI memory.
				sbyte* message = (sbyte*)Marshal.StringToHGlobalAnsi("DBFReadAttribute(" + hEntity + "): the record cannot be read.");
				((delegate* unmanaged[Cdecl]<sbyte*, void>)*(void**)(dbf + 64))(message);
				// The copy is freed as soon as the hook returns, so the hook must not keep the
				// pointer it was given.
				Marshal.FreeHGlobal((IntPtr)message);
				// The number at 144 is not updated on this path, so the buffer is never marked as
				// holding hEntity. The next call for that record goes back to the file.
				return null;
			}
			*(int*)(dbf + 144) = hEntity;
		}
		// The field's size and offset come from the two arrays at 112 and 104, indexed by iField.
		// The bytes are then taken from the record buffer at that offset.
		int size = (*(int**)(dbf + 112))[iField];
		int offset = (*(int**)(dbf + 104))[iField];
		// The work buffer needs size + 1 bytes for the terminator, and when short it grows to size
		// + 100. For example, capacity 0 and size 12 give 112, and a later field of size 50 needs
		// 51 and fits without reallocating.
		if (size + 1 > *(int*)(dbf + 160))
		{
			*(int*)(dbf + 160) = size + 100;
			*(void**)(dbf + 168) = ReallocOrMalloc(*(void**)(dbf + 168), size + 100);
		}
		// Both result kinds pass through this one buffer, and text results point straight into it.
		// Each call therefore overwrites the text an earlier call returned.
		sbyte* field = *(sbyte**)(dbf + 168);
		// The raw field bytes are copied one by one with no character conversion.
		for (int i = 0; i < size; i++)
		{
			field[i] = (sbyte)record[offset + i];
		}
		// Terminates the copy. The growth check above guarantees room for this byte.
		field[size] = 0;
		// The numeric path hands the untrimmed text, blanks included, to the hook in the slot at
		// 72.
		if (chReqType == 78)
		{
			*(double*)(dbf + 184) = ((delegate* unmanaged[Cdecl]<sbyte*, double>)*(void**)(dbf + 72))(field);
			// Returns the address of the 8 bytes at 184 inside psDBF's own record. The value there
			// is replaced by the next numeric read on the same psDBF.
			return dbf + 184;
		}
		// Every other requested type gets the text with blanks (32) removed at both ends.
		int start = 0;
		// The terminator written at size ends this scan, so an all-blank field stops with start
		// equal to size.
		while (field[start] == 32)
		{
			start++;
		}
		// end never moves below start. For an all-blank field, start and end both equal size and
		// the result is an empty string.
		int end = size;
		// Walks end back over trailing blanks, stopping at start so the leading part is not
		// scanned again.
		while (end > start && field[end - 1] == 32)
		{
			end--;
		}
		// Moves the kept text to the front in place. Copying forward works because each target
		// index i - start is never above i.
		for (int i = start; i < end; i++)
		{
			field[i - start] = field[i];
		}
		// Trace: "  ab " with size 5 gives start 2 and end 4, so "ab" lands at 0 and 1 and the
		// terminator at 2.
		field[end - start] = 0;
		// The trimmed text starts at the buffer's first byte, so this is the same pointer that was
		// read from 168.
		return field;
	}

	// ---- Message maps: each class its own, chained to its MFC base class's map.

	internal static unsafe AFX_MSGMAP* CBorrarLineasRoturaDlgMessageMap() => atl2::Module1.MfcMessageMap("CBorrarLineasRoturaDlg", MfcClassMap("CDialog"));

	/// <summary>
	/// Like the maps around it, the base class's map is fetched by name through MfcClassMap on each
	/// call. It is handed to 002_ATL's MfcMessageMap together with this class's own name.
	/// </summary>
	internal static unsafe AFX_MSGMAP* CCambiarIdiomaDlgMessageMap() => atl2::Module1.MfcMessageMap("CCambiarIdiomaDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CCearPaletaColoresMessageMap() => atl2::Module1.MfcMessageMap("CCearPaletaColores", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CCirculoTestDlgMessageMap() => atl2::Module1.MfcMessageMap("CCirculoTestDlg", MfcClassMap("CDialog"));

	/// <summary>
	/// Chains to CWnd's map rather than CDialog's, as the two toolbar classes and CTree below also
	/// do.
	/// </summary>
	internal static unsafe AFX_MSGMAP* CColorStaticSTMessageMap() => atl2::Module1.MfcMessageMap("CColorStaticST", MfcClassMap("CWnd"));

	internal static unsafe AFX_MSGMAP* CConfigurarGraficoMDTMessageMap() => atl2::Module1.MfcMessageMap("CConfigurarGraficoMDT", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CConfigurarMDTSRTMMessageMap() => atl2::Module1.MfcMessageMap("CConfigurarMDTSRTM", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CConfigurarOpcionesMapaDlgMessageMap() => atl2::Module1.MfcMessageMap("CConfigurarOpcionesMapaDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CCrearCurvasMessageMap() => atl2::Module1.MfcMessageMap("CCrearCurvas", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CCrearCurvasNivelSRTMDlgMessageMap() => atl2::Module1.MfcMessageMap("CCrearCurvasNivelSRTMDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CCrearDirectorioMessageMap() => atl2::Module1.MfcMessageMap("CCrearDirectorio", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CDibujarImagenCadDlgMessageMap() => atl2::Module1.MfcMessageMap("CDibujarImagenCadDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CDibujarSolidosDlgMessageMap() => atl2::Module1.MfcMessageMap("CDibujarSolidosDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CDistanciaMaximaLineasMessageMap() => atl2::Module1.MfcMessageMap("CDistanciaMaximaLineas", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CEditorConfigurarExplodeDlgMessageMap() => atl2::Module1.MfcMessageMap("CEditorConfigurarExplodeDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CExportarFicheroRejillaDlgMessageMap() => atl2::Module1.MfcMessageMap("CExportarFicheroRejillaDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CGenerarMallaDlgMessageMap() => atl2::Module1.MfcMessageMap("CGenerarMallaDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CGraficoMDTMessageMap() => atl2::Module1.MfcMessageMap("CGraficoMDT", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CImportarFicheroLIDARDlgMessageMap() => atl2::Module1.MfcMessageMap("CImportarFicheroLIDARDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CImprimirVolumenDlgMessageMap() => atl2::Module1.MfcMessageMap("CImprimirVolumenDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CIndiceCapasMessageMap() => atl2::Module1.MfcMessageMap("CIndiceCapas", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CInfoCrearKMLContornosMessageMap() => atl2::Module1.MfcMessageMap("CInfoCrearKMLContornos", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CIntroducirEquidistanciaDlgMessageMap() => atl2::Module1.MfcMessageMap("CIntroducirEquidistanciaDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CIntroducirZetaDlgMessageMap() => atl2::Module1.MfcMessageMap("CIntroducirZetaDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CListaEquidistanciasDlgMessageMap() => atl2::Module1.MfcMessageMap("CListaEquidistanciasDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CMapaDibujarMosaicoImagenesDlgMessageMap() => atl2::Module1.MfcMessageMap("CMapaDibujarMosaicoImagenesDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CMDTConfigurarCapasDatosDlgMessageMap() => atl2::Module1.MfcMessageMap("CMDTConfigurarCapasDatosDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CMDTCrearMDTDlgMessageMap() => atl2::Module1.MfcMessageMap("CMDTCrearMDTDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CMDTDibujarContornosDlgMessageMap() => atl2::Module1.MfcMessageMap("CMDTDibujarContornosDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CMDTDibujarCurvasDlgMessageMap() => atl2::Module1.MfcMessageMap("CMDTDibujarCurvasDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CMDTDibujarLineasDlgMessageMap() => atl2::Module1.MfcMessageMap("CMDTDibujarLineasDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CMDTDibujarPPuntosMessageMap() => atl2::Module1.MfcMessageMap("CMDTDibujarPPuntos", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CMDTDibujarPuntosMessageMap() => atl2::Module1.MfcMessageMap("CMDTDibujarPuntos", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CMDTDibujarRoturaDlgMessageMap() => atl2::Module1.MfcMessageMap("CMDTDibujarRoturaDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CMDTDibujarTriangulosDlgMessageMap() => atl2::Module1.MfcMessageMap("CMDTDibujarTriangulosDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CMDTGraficoMessageMap() => atl2::Module1.MfcMessageMap("CMDTGrafico", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CMDTGraficoPerfilMessageMap() => atl2::Module1.MfcMessageMap("CMDTGraficoPerfil", MfcClassMap("CDialog"));

	/// <summary>
	/// Chains to CDialogEx, as CSuavizarAvanzadas and CInfoConfigurar also do.
	/// </summary>
	internal static unsafe AFX_MSGMAP* CMDTMarcarDlgMessageMap() => atl2::Module1.MfcMessageMap("CMDTMarcarDlg", MfcClassMap("CDialogEx"));

	/// <summary>
	/// This and the three numbered plane maps after it chain to CPropertyPage.
	/// </summary>
	internal static unsafe AFX_MSGMAP* CMDTPlanoMessageMap() => atl2::Module1.MfcMessageMap("CMDTPlano", MfcClassMap("CPropertyPage"));

	internal static unsafe AFX_MSGMAP* CMDTPlano1MessageMap() => atl2::Module1.MfcMessageMap("CMDTPlano1", MfcClassMap("CPropertyPage"));

	internal static unsafe AFX_MSGMAP* CMDTPlano2MessageMap() => atl2::Module1.MfcMessageMap("CMDTPlano2", MfcClassMap("CPropertyPage"));

	internal static unsafe AFX_MSGMAP* CMDTPlano3MessageMap() => atl2::Module1.MfcMessageMap("CMDTPlano3", MfcClassMap("CPropertyPage"));

	internal static unsafe AFX_MSGMAP* CMDTPPuntoNumeroInicialDlgMessageMap() => atl2::Module1.MfcMessageMap("CMDTPPuntoNumeroInicialDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CMDTPPuntosCodigoDlgMessageMap() => atl2::Module1.MfcMessageMap("CMDTPPuntosCodigoDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CMDTZoomAutomaticoDlgMessageMap() => atl2::Module1.MfcMessageMap("CMDTZoomAutomaticoDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* COptimizarSuavizadoMessageMap() => atl2::Module1.MfcMessageMap("COptimizarSuavizado", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CPlanoFicherosSalidaMessageMap() => atl2::Module1.MfcMessageMap("CPlanoFicherosSalida", MfcClassMap("CDialog"));

	/// <summary>
	/// CPropertyPage base, like the plane pages above.
	/// </summary>
	internal static unsafe AFX_MSGMAP* CPlanoPendienteMessageMap() => atl2::Module1.MfcMessageMap("CPlanoPendiente", MfcClassMap("CPropertyPage"));

	internal static unsafe AFX_MSGMAP* CProcesoFinalizadoMessageMap() => atl2::Module1.MfcMessageMap("CProcesoFinalizado", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CRefinarTaludesDlgMessageMap() => atl2::Module1.MfcMessageMap("CRefinarTaludesDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CSeleccionarCapaMessageMap() => atl2::Module1.MfcMessageMap("CSeleccionarCapa", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CSeleccionarContornoMessageMap() => atl2::Module1.MfcMessageMap("CSeleccionarContorno", MfcClassMap("CDialog"));

	/// <summary>
	/// CPropertyPage base, unlike the two selection dialogs just before it, which chain to CDialog.
	/// </summary>
	internal static unsafe AFX_MSGMAP* CSeleccionarEstiloMessageMap() => atl2::Module1.MfcMessageMap("CSeleccionarEstilo", MfcClassMap("CPropertyPage"));

	internal static unsafe AFX_MSGMAP* CSuavizarAvanzadasMessageMap() => atl2::Module1.MfcMessageMap("CSuavizarAvanzadas", MfcClassMap("CDialogEx"));

	/// <summary>
	/// CPropertyPage base, while CSuavizarGeneral below chains to CDialog and CSuavizarAvanzadas
	/// above chains to CDialogEx.
	/// </summary>
	internal static unsafe AFX_MSGMAP* CSuavizarDlgMessageMap() => atl2::Module1.MfcMessageMap("CSuavizarDlg", MfcClassMap("CPropertyPage"));

	internal static unsafe AFX_MSGMAP* CSuavizarGeneralMessageMap() => atl2::Module1.MfcMessageMap("CSuavizarGeneral", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CTaludesPoligonoDlgMessageMap() => atl2::Module1.MfcMessageMap("CTaludesPoligonoDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CTodosPropiedadesMessageMap() => atl2::Module1.MfcMessageMap("CTodosPropiedades", MfcClassMap("CDialog"));

	/// <summary>
	/// This map and the next two chain to CWnd.
	/// </summary>
	internal static unsafe AFX_MSGMAP* CToolBarMDTDatosMessageMap() => atl2::Module1.MfcMessageMap("CToolBarMDTDatos", MfcClassMap("CWnd"));

	internal static unsafe AFX_MSGMAP* CToolBarMDTDatosWndMessageMap() => atl2::Module1.MfcMessageMap("CToolBarMDTDatosWnd", MfcClassMap("CWnd"));

	internal static unsafe AFX_MSGMAP* CTreeMessageMap() => atl2::Module1.MfcMessageMap("CTree", MfcClassMap("CWnd"));

	internal static unsafe AFX_MSGMAP* CVentanaCoordenadasDlgMessageMap() => atl2::Module1.MfcMessageMap("CVentanaCoordenadasDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CVolumenModelosDlgMessageMap() => atl2::Module1.MfcMessageMap("CVolumenModelosDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CAcercaDeMessageMap() => atl2::Module1.MfcMessageMap("CAcercaDe", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CAcercaDeInsteLUXMessageMap() => atl2::Module1.MfcMessageMap("CAcercaDeInsteLUX", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CAcercaDeTopoWinMessageMap() => atl2::Module1.MfcMessageMap("CAcercaDeTopoWin", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CListaLineasMessageMap() => atl2::Module1.MfcMessageMap("CListaLineas", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CMDTDlgMessageMap() => atl2::Module1.MfcMessageMap("CMDTDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CImportarDatosTopograficosDlgMessageMap() => atl2::Module1.MfcMessageMap("CImportarDatosTopograficosDlg", MfcClassMap("CDialog"));

	/// <summary>
	/// The CDialogEx entry of its group; its three numbered companions below chain to
	/// CPropertyPage.
	/// </summary>
	internal static unsafe AFX_MSGMAP* CInfoConfigurarMessageMap() => atl2::Module1.MfcMessageMap("CInfoConfigurar", MfcClassMap("CDialogEx"));

	internal static unsafe AFX_MSGMAP* CInfoConfigurar1MessageMap() => atl2::Module1.MfcMessageMap("CInfoConfigurar1", MfcClassMap("CPropertyPage"));

	internal static unsafe AFX_MSGMAP* CInfoConfigurar2MessageMap() => atl2::Module1.MfcMessageMap("CInfoConfigurar2", MfcClassMap("CPropertyPage"));

	internal static unsafe AFX_MSGMAP* CInfoConfigurar3MessageMap() => atl2::Module1.MfcMessageMap("CInfoConfigurar3", MfcClassMap("CPropertyPage"));

	internal static unsafe AFX_MSGMAP* CInfoCrearKMLCurvadoMessageMap() => atl2::Module1.MfcMessageMap("CInfoCrearKMLCurvado", MfcClassMap("CDialog"));

	/// <summary>
	/// The name string keeps the lowercase i of the type's own spelling.
	/// </summary>
	internal static unsafe AFX_MSGMAP* CinfoCrearKMLPuntosMessageMap() => atl2::Module1.MfcMessageMap("CinfoCrearKMLPuntos", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CInfoCrearKMLTriangulacionMessageMap() => atl2::Module1.MfcMessageMap("CInfoCrearKMLTriangulacion", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CInfoDibujarParchesDlgMessageMap() => atl2::Module1.MfcMessageMap("CInfoDibujarParchesDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CInfoDirectoriosDlgMessageMap() => atl2::Module1.MfcMessageMap("CInfoDirectoriosDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CInfoGeoreferenciarMessageMap() => atl2::Module1.MfcMessageMap("CInfoGeoreferenciar", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CInfoHusosDlgMessageMap() => atl2::Module1.MfcMessageMap("CInfoHusosDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CInfoMundoDlgMessageMap() => atl2::Module1.MfcMessageMap("CInfoMundoDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CMDTConfigurarDatosElipsoideMessageMap() => atl2::Module1.MfcMessageMap("CMDTConfigurarDatosElipsoide", MfcClassMap("CDialog"));

	/// <summary>
	/// This accessor and the next three use 002_ATL's own accessors instead of building a map from
	/// a name and a base.
	/// </summary>
	internal static unsafe AFX_MSGMAP* CLibSeleccionarColorDlgMessageMap() => atl2::Module1.CLibSeleccionarColorDlgMessageMap();

	internal static unsafe AFX_MSGMAP* CLibCuadroColorMessageMap() => atl2::Module1.CLibCuadroColorMessageMap();

	internal static unsafe AFX_MSGMAP* CLibMensajesMessageMap() => atl2::Module1.CLibMensajesMessageMap();

	internal static unsafe AFX_MSGMAP* CLibConfigurarImportarFicheroShapeDbfMessageMap() => atl2::Module1.CLibConfigurarImportarFicheroShapeDbfMessageMap();

	internal static unsafe AFX_MSGMAP* CLibImportarExportarDlgMessageMap() => atl2::Module1.MfcMessageMap("CLibImportarExportarDlg", MfcClassMap("CDialog"));

	/// <summary>
	/// The only map in this list that chains to CHtmlView.
	/// </summary>
	internal static unsafe AFX_MSGMAP* CInternetMessageMap() => atl2::Module1.MfcMessageMap("CInternet", MfcClassMap("CHtmlView"));

	internal static unsafe AFX_MSGMAP* CSepararPuntosIgualesDlgMessageMap() => atl2::Module1.MfcMessageMap("CSepararPuntosIgualesDlg", MfcClassMap("CDialog"));

	/// <summary>
	/// The result of 002_ATL's accessor is cast to AFX_MSGMAP*, unlike the four dedicated accessors
	/// above, which return it directly.
	/// </summary>
	internal static unsafe AFX_MSGMAP* CLibSeleccionarColorMessageMap() => (AFX_MSGMAP*)atl2::Module1.CLibSeleccionarColorMessageMap();

	internal static unsafe AFX_MSGMAP* CLibProtocoloDlgMessageMap() => atl2::Module1.MfcMessageMap("CLibProtocoloDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CLibImportarFicheroRejillaMessageMap() => atl2::Module1.MfcMessageMap("CLibImportarFicheroRejilla", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CLibImportarFicheroKMLGoogleDlgMessageMap() => atl2::Module1.MfcMessageMap("CLibImportarFicheroKMLGoogleDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CLibImportarExportarASCIIMessageMap() => atl2::Module1.MfcMessageMap("CLibImportarExportarASCII", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CLibImportarFicheroGeograficasDlgMessageMap() => atl2::Module1.MfcMessageMap("CLibImportarFicheroGeograficasDlg", MfcClassMap("CDialog"));

	internal static unsafe AFX_MSGMAP* CLibEnviarRecibirDlgMessageMap() => atl2::Module1.MfcMessageMap("CLibEnviarRecibirDlg", MfcClassMap("CDialog"));

	// ---- Native members whose bodies are not in these sources: declared as this part declares its
	// other native members. The library they name is not part of this build (its C runtime part is
	// mapped to libc by 001_ATL.dll.config), so calling one ends in EntryPointNotFoundException.

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern static unsafe bool mya(CGeometria* p0, double* p1, double* p2, double* p3);

	/// <summary>
	/// Declared like mya, but it returns a double and takes four double pointers after the
	/// CGeometria pointer.
	/// </summary>
	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe double myb(CGeometria* p0, double* p1, double* p2, double* p3, double* p4);

	/// <summary>
	/// Native counterpart to LibTraducirVentana above, taking the same CDialog pointer. With
	/// SetLastError, the runtime keeps the native error code for Marshal.GetLastWin32Error.
	/// </summary>
	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void TraducirVentana(CDialog* p0);

	/// <summary>
	/// The bool crosses as one byte (U1), and any nonzero byte reads as true. The int argument goes
	/// by value.
	/// </summary>
	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern static unsafe bool koz(CImportarFicheroLIDARDlg* p0, int p1);

	/// <summary>
	/// Every import from here to the end takes one dialog pointer and returns nothing. Each uses
	/// the same Cdecl convention and library path as the ones above.
	/// </summary>
	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void kuo(CMDTCrearMDTDlg* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void lhg(CRefinarTaludesDlg* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void lkr(CTaludesPoligonoDlg* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void kjo(CDibujarSolidosDlg* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void mdj(CImportarDatosTopograficosDlg* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void nfp(CLibImportarExportarDlg* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void low(CVentanaCoordenadasDlg* p0);

	/// <summary>
	/// lxp, maz, lzo and mcn each take a CMDTDlg pointer.
	/// </summary>
	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void lxp(CMDTDlg* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void maz(CMDTDlg* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void lzo(CMDTDlg* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void mcn(CMDTDlg* p0);

	/// <summary>
	/// The imports from here to the end of the class all take a CListaLineas pointer.
	/// </summary>
	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void ltw(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void ltx(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void lty(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void lud(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void lue(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void luf(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void lug(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void luh(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void lui(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void luj(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void luk(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void lul(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void lum(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void lun(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void lvf(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void lvg(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void lvh(CListaLineas* p0);

	[DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void lvi(CListaLineas* p0);
}
