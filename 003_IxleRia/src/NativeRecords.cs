// The program's native records that only 003_IxleRia uses (the shared ones stand in 002_ATL).
// Sizes are the least that hold the offsets the files use; links are 4-byte pointers (a 32-bit build).
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

// the config list head at 12; a CGeometria at 1968 (handed to FreeRpksList)
[StructLayout(LayoutKind.Sequential, Size = 1976), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CTrans
{}

// the _VOLUMEN list head at 4
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CVolumen
{}

// per tramo t: profile count at 48 + 8t and list head at 52 + 8t (tramos 0 and 1)
[StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLongitudinal
{}

// the FILE* at 4
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLeerLineaFichero
{}

// a CLeerLineaFichero at 0 (FILE* at 4); the int at 236 handed to AddTrnPoint
[StructLayout(LayoutKind.Sequential, Size = 240), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CTRN
{}

// a CPerfill at 16
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CLibTrans
{}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CObservaciones
{}

// texts at 0, 272, 528, 784, 1041; flag at 1040; int at 1300
[StructLayout(LayoutKind.Sequential, Size = 1304), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _ASOCIADOS
{}

// ints at 0 and 8, doubles 16 to 48
[StructLayout(LayoutKind.Sequential, Size = 56), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _BLOQUE
{}

// next at 112
[StructLayout(LayoutKind.Sequential, Size = 120), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _CADENAERRORES
{}

// next at 64
[StructLayout(LayoutKind.Sequential, Size = 72), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _CALCULO
{}

// index at 0, active flag at 528, next at 1056
[StructLayout(LayoutKind.Sequential, Size = 1064), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _CONFIGTRANS
{}

// _PUNTOS list at 12, next at 16
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _CURVASNIVEL
{}

// next at 176
[StructLayout(LayoutKind.Sequential, Size = 184), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _EJEV6
{}

// next at 16
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _HAZ
{}

// _HAZ list at 0, next at 4
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _HAZPUNTOS
{}

// next at 544, int at 548
[StructLayout(LayoutKind.Sequential, Size = 552), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _ITEMBLOQUE
{}

// next at 24
[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _LINEAS
{}

// _LINEAS list at 260, next at 264
[StructLayout(LayoutKind.Sequential, Size = 272), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _LINEASROTURA
{}

// next at 16
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _MOVIDO
{}

// block at 20, parent at 56, next at 60, previous at 64
[StructLayout(LayoutKind.Sequential, Size = 72), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _PERF
{}

// pk at 8, elevation at 16, slope at 24, curve length at 32, radius at 40, offset 48, kinds at 56/57, next at 60, previous at 64
[StructLayout(LayoutKind.Sequential, Size = 72), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _PERFILES
{}

// pk at 0, text at 9, colour at 268, _TRANS list at 272, item at 276, next at 280, previous at 284
[StructLayout(LayoutKind.Sequential, Size = 288), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _PKTRANS
{}

// next at 92
[StructLayout(LayoutKind.Sequential, Size = 96), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _RADIAR
{}

// pk at 0, next at 36, previous at 32
[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _RPKS
{}

// name at 4, grid list at 280, next at 284, previous at 288
[StructLayout(LayoutKind.Sequential, Size = 292), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _STPTALUD
{}

// block at 0, next at 56, previous at 60
[StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _STPTALUDGRID
{}

// next at 112
[StructLayout(LayoutKind.Sequential, Size = 120), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _SUBVOL
{}

// _PERF list at 8, next at 12, previous at 16
[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _TRANS
{}

// _MOVIDO lists at 40 and 44, next at 48
[StructLayout(LayoutKind.Sequential, Size = 56), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _TRANSPORTE
{}

// _PERFILL list at 8, next at 12
[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _TRANSV
{}

// next at 28
[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _TRIANGULOS
{}

// _ITEMBLOQUE list at 256, next at 264
[StructLayout(LayoutKind.Sequential, Size = 272), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _TRNBLOQUE
{}

// _RPKS list at 260, next at 268, previous at 272
[StructLayout(LayoutKind.Sequential, Size = 276), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _TRNRPKS
{}

// _SUBVOL list at 512, next at 520
[StructLayout(LayoutKind.Sequential, Size = 528), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _VOL
{}

// next at 28
[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct _VOLUMEN
{}

[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
public struct CTreeCtrlX
{
	// A 96-byte colour and font entry, serialized as a block by SerializeElements.
	[StructLayout(LayoutKind.Sequential, Size = 96), NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	public struct Color_Font
	{}
}
