extern alias atl2;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The talud record's empty state, the terrain-model point list release, the TRN line trim, CPunto's
// release and the native TRN point store that 003_IxleRia's cross sections and TRN reading call.
internal partial class Module1
{
	/// <summary>
	/// Puts a fresh _STPTALUD (talud) record in its empty state before AddTransNode fills it: no
	/// name, no grid list at 280 and no links at 284 and 288, so a record added without inicio owns
	/// nothing that DeleteTransList would release.
	/// </summary>
	internal unsafe static _STPTALUD* InitStPtTalud(_STPTALUD* talud)
	{
		*(int*)talud = 0;
		*(sbyte*)((byte*)talud + 4) = 0;
		*(int*)((byte*)talud + 260) = 0;
		*(sbyte*)((byte*)talud + 264) = 0;
		*(int*)((byte*)talud + 268) = 0;
		*(int*)((byte*)talud + 272) = 0;
		*(sbyte*)((byte*)talud + 276) = 0;
		*(int*)((byte*)talud + 280) = 0;
		*(int*)((byte*)talud + 284) = 0;
		*(int*)((byte*)talud + 288) = 0;
		return talud;
	}

	/// <summary>The terrain-model point list release, held by 002_ATL (one loop for both parts).</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CMDTVar* mdt, _PUNTOS** head, [MarshalAs(UnmanagedType.U1)] bool todos)
	{
		return atl2::Module1.FreeList(mdt, head, todos);
	}

	/// <summary>
	/// Readies a line that was read from the file for parsing, in place: the spaces and tabs
	/// before and after the text are dropped, so the TRN parsers can look at the first character
	/// ('*' for a comment, '"' for a named chainage) and split at the comma.
	/// </summary>
	internal unsafe static void TrimLine(CLeerLineaFichero* lector, sbyte* linea)
	{
		sbyte* p = linea;
		while (*p == 32 || *p == 9)
		{
			p = p + 1;
		}
		sbyte* q = linea;
		while (*p != 0)
		{
			*q = *p;
			q = q + 1;
			p = p + 1;
		}
		while (q > linea && (*(q - 1) == 32 || *(q - 1) == 9))
		{
			q = q - 1;
		}
		*q = 0;
	}

	/// <summary>
	/// The point release of CPunto, joined with 002_ATL's CPunto (one type for both parts).
	/// </summary>
	internal unsafe static void Destroy(CPunto* punto)
	{
		CPunto.Release(punto);
	}

	/// <summary>
	/// Stores one point (chainage, first and second value) of a TRN file into the list kept by the
	/// int at 236 of the CTRN record, returning 0x1394 when it was stored. These sources show neither
	/// that list's record nor how a point is placed in it, so the member stays native.
	/// </summary>
	[DllImport("003_IxleRia.native.dll", EntryPoint = "bhm", CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe short AddTrnPoint(CTRN* trn, double pk, double x, double y, int lista);
}
