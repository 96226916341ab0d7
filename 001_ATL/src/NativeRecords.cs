// The program's native records that only 001_ATL uses (dialogs, views and the map's data); the
// shared ones stand in 002_ATL/src/NativeRecords.cs. No offsets into them are used here.
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

/// <summary>
/// Sequential layout, Size 8 and no fields give an 8-byte type whose contents C# cannot name.
/// NativeCppClass marks it as a native C++ type. Module1 uses such types as pointer targets and by
/// name in its message maps, and this one's map chains to CDialog's.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CAcercaDe
{}

/// <summary>
/// Same 8-byte, fieldless shape and attributes as CAcercaDe, and its map also chains to CDialog.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CAcercaDeInsteLUX
{}

/// <summary>
/// Its map chains to CDialog, like the two types above.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CAcercaDeTopoWin
{}

/// <summary>
/// Its map chains to CDialog, and no native import in Module1 takes a pointer to this type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CBorrarLineasRoturaDlg
{}

/// <summary>
/// Its map chains to CDialog, and it is named by no native import.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CCambiarIdiomaDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CCearPaletaColores
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CCirculoTestDlg
{}

/// <summary>
/// Its map chains to CWnd, not CDialog.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CColorStaticST
{}

/// <summary>
/// Its map chains to CDialog.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CConfigurarGraficoMDT
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CConfigurarMDTSRTM
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CConfigurarOpcionesMapaDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CCrearCurvas
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CCrearCurvasNivelSRTMDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CCrearDirectorio
{}

/// <summary>
/// Neither a message map nor a native import in Module1 names this type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CDefectoMDT
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CDibujarImagenCadDlg
{}

/// <summary>
/// The native import kjo takes a pointer to this type, and its map chains to CDialog.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CDibujarSolidosDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CDistanciaMaximaLineas
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CEditorConfigurarExplodeDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CExportarFicheroRejillaDlg
{}

/// <summary>
/// Named by neither a message map nor an import in Module1.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CFechaHora
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CGenerarMallaDlg
{}

/// <summary>
/// Its map chains to CDialog, as does the separate CMDTGrafico's.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CGraficoMDT
{}

/// <summary>
/// mdj takes a pointer to this type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CImportarDatosTopograficosDlg
{}

/// <summary>
/// koz takes a pointer to this type plus an int, and returns a one-byte bool.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CImportarFicheroLIDARDlg
{}

/// <summary>
/// Its map chains to CDialog.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CImprimirVolumenDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CIndiceCapas
{}

/// <summary>
/// Its map chains to CDialogEx, while the three numbered types after it chain to CPropertyPage.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CInfoConfigurar
{}

/// <summary>
/// CPropertyPage map, like CInfoConfigurar2's and CInfoConfigurar3's.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CInfoConfigurar1
{}

/// <summary>
/// CPropertyPage map.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CInfoConfigurar2
{}

/// <summary>
/// CPropertyPage map, the last of the numbered three.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CInfoConfigurar3
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CInfoCrearKMLContornos
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CInfoCrearKMLCurvado
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CInfoCrearKMLTriangulacion
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CInfoDibujarParchesDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CInfoDirectoriosDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CInfoGeoreferenciar
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CInfoHusosDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CInfoMundoDlg
{}

/// <summary>
/// The one type here whose map chains to CHtmlView.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CInternet
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CIntroducirEquidistanciaDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CIntroducirZetaDlg
{}

/// <summary>
/// Its map chains to CDialog.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLibEnviarRecibirDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLibImportarExportarASCII
{}

/// <summary>
/// nfp takes a pointer to this type, and its map chains to CDialog.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLibImportarExportarDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLibImportarFicheroGeograficasDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLibImportarFicheroKMLGoogleDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLibImportarFicheroRejilla
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLibProtocoloDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CListaEquidistanciasDlg
{}

/// <summary>
/// Every import from ltw to lvi in Module1 takes a pointer to this type, and its map chains to
/// CDialog.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CListaLineas
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTConfigurarCapasDatosDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTConfigurarDatosElipsoide
{}

/// <summary>
/// kuo takes a pointer to this type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTCrearMDTDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTDibujarContornosDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTDibujarCurvasDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTDibujarLineasDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTDibujarPPuntos
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTDibujarPuntos
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTDibujarRoturaDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTDibujarTriangulosDlg
{}

/// <summary>
/// lxp, maz, lzo and mcn each take a pointer to this type, and its map chains to CDialog.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTGrafico
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTGraficoPerfil
{}

/// <summary>
/// Its map chains to CDialogEx.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTMarcarDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTPPuntoNumeroInicialDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTPPuntosCodigoDlg
{}

/// <summary>
/// The first of four plane types whose maps chain to CPropertyPage.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTPlano
{}

/// <summary>
/// CPropertyPage map.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTPlano1
{}

/// <summary>
/// CPropertyPage map.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTPlano2
{}

/// <summary>
/// CPropertyPage map, the last of the four.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTPlano3
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTZoomAutomaticoDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMapaDibujarMosaicoImagenesDlg
{}

/// <summary>
/// Not named by any message map or import in Module1.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CNotificadorPolilineaLon
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct COptimizarSuavizado
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CPlanoFicherosSalida
{}

/// <summary>
/// Its map chains to CPropertyPage.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CPlanoPendiente
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CProcesoFinalizado
{}

/// <summary>
/// lhg takes a pointer to this type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CRefinarTaludesDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CSeleccionarCapa
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CSeleccionarContorno
{}

/// <summary>
/// CPropertyPage map, unlike the two selection types before it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CSeleccionarEstilo
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CSepararPuntosIgualesDlg
{}

/// <summary>
/// CDialogEx map.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CSuavizarAvanzadas
{}

/// <summary>
/// CPropertyPage map, while CSuavizarGeneral after it chains to CDialog.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CSuavizarDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CSuavizarGeneral
{}

/// <summary>
/// lkr takes a pointer to this type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CTaludesPoligonoDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CTodosPropiedades
{}

/// <summary>
/// Its map chains to CWnd, as CToolBarMDTDatosWnd's and CTree's do.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CToolBarMDTDatos
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CToolBarMDTDatosWnd
{}

/// <summary>
/// CWnd map.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CTree
{}

/// <summary>
/// Not named by any message map or import in Module1.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CTriPol
{}

/// <summary>
/// low takes a pointer to this type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CVentanaCoordenadasDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CVolumenModelosDlg
{}

/// <summary>
/// Not named by any message map or import in Module1.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CVoronoi
{}

/// <summary>
/// The lowercase i in the name is matched by its map accessor's name string, and that map chains to
/// CDialog.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CinfoCrearKMLPuntos
{}
