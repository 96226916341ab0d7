using System;
using System.Runtime.InteropServices;

/// <summary>
/// The shapefile reader's default hooks (the ten slots SASetupDefaultHooks fills) and the DBF
/// attribute read (DBFReadAttribute) that DBFReadIntegerAttribute, DBFReadDoubleAttribute and
/// DBFReadStringAttribute share. The DBF record has the 32-bit layout the readers use: the hooks in
/// ten 4-byte slots at 0 (open, read, write, seek, tell, flush, close, remove, error, number), the
/// file at 40, the record count at 44, the record length at 48, the header length at 52, the field
/// count at 56, the field offset and size arrays at 60 and 64, the types at 72, the current record
/// number at 80 and its buffer at 88, the work field length and buffer at 92 and 96, and the number
/// read last at 112.
/// </summary>
internal partial class Module1
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal unsafe delegate int* SAFOpenHook(sbyte* pszFilename, sbyte* pszAccess);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal unsafe delegate uint SAFReadWriteHook(void* p, uint size, uint nmemb, int* file_);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal unsafe delegate uint SAFSeekHook(int* file_, uint offset, int whence);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal unsafe delegate uint SAFTellHook(int* file_);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal unsafe delegate int SAFFileHook(int* file_);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal unsafe delegate int SARemoveHook(sbyte* filename);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal unsafe delegate void SAErrorHook(sbyte* message);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal unsafe delegate double SAAtofHook(sbyte* text);

	// The delegates behind the hook addresses live as long as the module, so the addresses stay valid.
	private static Delegate[] saHooks;

	/// <summary>
	/// Native address of default hook i (0 open ... 9 number), as the 4-byte value the 32-bit
	/// record stores.
	/// </summary>
	private static unsafe int SAHookAddress(int i)
	{
		if (saHooks == null)
		{
			saHooks = new Delegate[]
			{
				new SAFOpenHook(SADFOpen), new SAFReadWriteHook(SADFRead), new SAFReadWriteHook(SADFWrite),
				new SAFSeekHook(SADFSeek), new SAFTellHook(SADFTell), new SAFFileHook(SADFFlush),
				new SAFFileHook(SADFClose), new SARemoveHook(SADRemove), new SAErrorHook(SADError),
				new SAAtofHook(atof)
			};
		}
		return Marshal.GetFunctionPointerForDelegate(saHooks[i]).ToInt32();
	}

	internal static int SADFOpenAddress => SAHookAddress(0);
	internal static int SADFReadAddress => SAHookAddress(1);
	internal static int SADFWriteAddress => SAHookAddress(2);
	internal static int SADFSeekAddress => SAHookAddress(3);
	internal static int SADFTellAddress => SAHookAddress(4);
	internal static int SADFFlushAddress => SAHookAddress(5);
	internal static int SADFCloseAddress => SAHookAddress(6);
	internal static int SADRemoveAddress => SAHookAddress(7);
	internal static int SADErrorAddress => SAHookAddress(8);
	internal static int AtofAddress => SAHookAddress(9);

	/// <summary>
	/// The default error hook: the message goes to standard error.
	/// </summary>
	internal static unsafe void SADError(sbyte* message)
	{
		Console.Error.WriteLine(new string(message));
	}

	private static unsafe T SAHook<T>(byte* record, int slot) where T : class
	{
		return Marshal.GetDelegateForFunctionPointer<T>((IntPtr)(*(int*)(record + slot * 4)));
	}

	/// <summary>
	/// Reads field iField of record hEntity. For type 78 ('N') the field text goes through the
	/// number hook and the result is a pointer to the double at 112; otherwise it is the field text
	/// without its leading and trailing blanks, in the work buffer at 96. The record is read through
	/// the seek and read hooks only when it is not the current one. A record or field out of range,
	/// or a record that cannot be read, gives null.
	/// </summary>
	internal static unsafe void* DBFReadAttribute(DBFInfo* psDBF, int hEntity, int iField, sbyte chReqType)
	{
		byte* dbf = (byte*)psDBF;
		if (hEntity < 0 || hEntity >= *(int*)(dbf + 44))
		{
			return null;
		}
		if (iField < 0 || iField >= *(int*)(dbf + 56))
		{
			return null;
		}
		int longitudRegistro = *(int*)(dbf + 48);
		byte* registro = (byte*)*(int*)(dbf + 88);
		if (*(int*)(dbf + 80) != hEntity)
		{
			int* fichero = (int*)*(int*)(dbf + 40);
			SAHook<SAFSeekHook>(dbf, 3)(fichero, (uint)(longitudRegistro * hEntity + *(int*)(dbf + 52)), 0);
			if (SAHook<SAFReadWriteHook>(dbf, 1)(registro, (uint)longitudRegistro, 1, fichero) != 1)
			{
				sbyte* mensaje = (sbyte*)Marshal.StringToHGlobalAnsi("DBFReadAttribute(" + hEntity + "): the record cannot be read.");
				SAHook<SAErrorHook>(dbf, 8)(mensaje);
				Marshal.FreeHGlobal((IntPtr)mensaje);
				return null;
			}
			*(int*)(dbf + 80) = hEntity;
		}
		int tamano = ((int*)*(int*)(dbf + 64))[iField];
		int desplazamiento = ((int*)*(int*)(dbf + 60))[iField];
		if (tamano + 1 > *(int*)(dbf + 92))
		{
			*(int*)(dbf + 92) = tamano + 100;
			*(int*)(dbf + 96) = (int)ResizeMemory((void*)*(int*)(dbf + 96), tamano + 100);
		}
		sbyte* campo = (sbyte*)*(int*)(dbf + 96);
		for (int i = 0; i < tamano; i++)
		{
			campo[i] = (sbyte)registro[desplazamiento + i];
		}
		campo[tamano] = 0;
		if (chReqType == 78)
		{
			*(double*)(dbf + 112) = SAHook<SAAtofHook>(dbf, 9)(campo);
			return dbf + 112;
		}
		int inicio = 0;
		while (campo[inicio] == 32)
		{
			inicio++;
		}
		int fin = tamano;
		while (fin > inicio && campo[fin - 1] == 32)
		{
			fin--;
		}
		for (int i = inicio; i < fin; i++)
		{
			campo[i - inicio] = campo[i];
		}
		campo[fin - inicio] = 0;
		return campo;
	}
}
