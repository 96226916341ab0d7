// The program's native records that 002_ATL uses, and those that the other parts share with it.
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

/// <summary>
/// None of these records declares a field, so Size alone fixes how many bytes managed code takes an
/// instance to span, and every member is reached through a pointer and a literal byte offset, as
/// Module1 does. A Size change moves no offset that a reader uses, so it must still cover the
/// highest offset read.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 184), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct AxisNode
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CAlineaciones
{}

[StructLayout(LayoutKind.Sequential, Size = 2792), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CBorrarArea
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CClotoide
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CCoordenadas
{}

/// <summary>
/// The four grid-selection steps bdn, bdp, bdr and bdt each receive a pointer to this 824-byte
/// record as their this-call target and answer 5100 or -5001.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 824), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CCuadricula
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CDirIni
{}

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CEntidadPunto
{}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CFicheroIdioma
{}

[StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CGeoUTM
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CGeometria
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CImportarFicherosShapeDbf
{}

[StructLayout(LayoutKind.Sequential, Size = 672), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CJuntar
{}

/// <summary>
/// FillControls and SaveControls take a pointer to this 216-byte dialog record as their this-call
/// target.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 216), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLibConfigurarImportarFicheroShapeDbf
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLibCuadroColor
{}

[StructLayout(LayoutKind.Sequential, Size = 128), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLibMensajes
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLibSeleccionarColor
{}

[StructLayout(LayoutKind.Sequential, Size = 584), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLibSeleccionarColorDlg
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLineas
{}

[StructLayout(LayoutKind.Sequential, Size = 840), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLineasTaludes
{}

/// <summary>
/// LastPuntosNode, RemoveContornoNode and FreeList take this record as their first argument, but
/// their shown bodies never read it, so any valid pointer serves them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 656), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CMDTVar
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CPMath
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CParcelario
{}

/// <summary>
/// CopyPerfilList passes this record on unchanged to FreePerfilList and AddPerfilNode as the owner
/// of the profile list it rebuilds.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CPerfill
{}

[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CPonerElevacion
{}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CPosicion
{}

[StructLayout(LayoutKind.Sequential, Size = 256), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CPropCurvaNivel
{}

[StructLayout(LayoutKind.Sequential, Size = 1048), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CPuntoExplode
{}

/// <summary>
/// SortPuntoPropList reads and rewrites the head of the property-point list as a 4-byte pointer at
/// offset 4 of these 16 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CPuntoProp
{}

[StructLayout(LayoutKind.Sequential, Size = 1920), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CTerrenoInterseccion
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CTexto
{}

[StructLayout(LayoutKind.Sequential, Size = 1104), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CVarTerrenoInterseccion
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct Cbspline
{}

// 120 bytes hold the 32-bit record; 001_ATL's 64-bit record (8-byte links) reads up to 192.
[StructLayout(LayoutKind.Sequential, Size = 192), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct DBFInfo
{}

[StructLayout(LayoutKind.Sequential, Size = 120), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct ErrorStringNode
{}

[StructLayout(LayoutKind.Sequential, Size = 1144), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct PARCELA
{}

[StructLayout(LayoutKind.Sequential, Size = 120), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct Planta
{}

/// <summary>
/// The 40 bytes match the ten 4-byte hook slots at the start of the DBF record, in the same order:
/// SAHook reads slot i at byte i*4. For example, seek (slot 3) sits at byte 12 and the number hook
/// (slot 9) at byte 36.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct SAHooks
{}

[StructLayout(LayoutKind.Sequential, Size = 136), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct SHPInfo
{}

[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct SHPObject
{}

[StructLayout(LayoutKind.Sequential, Size = 152), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _ALINEACION
{}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _CADENA
{}

/// <summary>
/// RemoveContornoNode reads the head of the contour's point list at offset 260 and the next contour
/// at 264, both as 4-byte links inside these 272 bytes. It unlinks the node through 264, then frees
/// the point list and the node.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 272), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _CONTORNOS
{}

[StructLayout(LayoutKind.Sequential, Size = 536), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _DEFECTOCOPIARPPUNTO
{}

[StructLayout(LayoutKind.Sequential, Size = 1272), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _DEFECTOPROPIEDADESPORCAPAS
{}

[StructLayout(LayoutKind.Sequential, Size = 532), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _DGENERAL
{}

[StructLayout(LayoutKind.Sequential, Size = 120), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _EDITOR
{}

[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _LINEASS
{}

[StructLayout(LayoutKind.Sequential, Size = 536), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _MDTCONFIGURACION
{}

/// <summary>
/// CopyPerfilList hands the node's start to AddPerfilNode as a double pointer, adds the offset to
/// the station double at 24 and follows the next link at 36, the last 4 of the 40 bytes. A copy
/// made with offset 0 keeps every station unchanged.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _PERFILL
{}

/// <summary>
/// The doubles that SortPuntoPropList compares sit at Cual*8, and the next and previous links sit
/// at 296 and 300, ending exactly at 304. Only a Cual from 0 to 36 addresses a double that lies
/// wholly before the links (36*8 = 288).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 304), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _PUNTOPROP
{}

/// <summary>
/// The next link sits at offset 32 of these 40 bytes; LastPuntosNode walks it to the tail, and
/// FreeList walks it while releasing each node.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _PUNTOS
{}

[StructLayout(LayoutKind.Sequential, Size = 120), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _PUNTOSREPLANTEO
{}

[StructLayout(LayoutKind.Sequential, Size = 600), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _TEXTO
{}

[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _VERTICESPARCELA
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _iobuf
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _ppoligon
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct libreria
{}

namespace d
{
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct Point2D
{}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct Point3D
{}
}

