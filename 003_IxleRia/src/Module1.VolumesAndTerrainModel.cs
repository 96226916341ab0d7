using System.Windows.Forms;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Returns the node whose leading int equals index, or null when the list is empty or no node
	/// matches.
	/// </summary>
	internal unsafe static _CONFIGTRANS* FindConfig(CTrans* trans, int index)
	{
		_CONFIGTRANS* list = *(_CONFIGTRANS**)((byte*)trans + 12);
		if (list != null)
		{
			while (*(int*)list != index)
			{
				list = (_CONFIGTRANS*)(*(int*)((byte*)list + 1056));
				if (list == null)
				{
					break;
				}
			}
		}
		return list;
	}

	/// <summary>
	/// The result is the last node's leading int plus one, not a node count: leading ints 0, 1, 4
	/// give 5. An empty list gives 0.
	/// </summary>
	internal unsafe static int GetConfigCount(CTrans* trans)
	{
		_CONFIGTRANS* list = *(_CONFIGTRANS**)((byte*)trans + 12);
		int num = 0;
		if (list != null)
		{
			do
			{
				num = (int)(*(int*)list + 1);
				list = (_CONFIGTRANS*)(*(int*)((byte*)list + 1056));
			}
			while (list != null);
		}
		return num;
	}

	/// <summary>
	/// Counts only nodes whose flag byte at 528 is nonzero; the walk starts at configs, not at the
	/// list held by trans.
	/// </summary>
	internal unsafe static int CountActiveConfigs(CTrans* trans, _CONFIGTRANS* configs)
	{
		_CONFIGTRANS* ptr = configs;
		int num = 0;
		if (configs != null)
		{
			do
			{
				if (*(byte*)((byte*)ptr + 528) != 0)
				{
					num++;
				}
				ptr = (_CONFIGTRANS*)(*(int*)((byte*)ptr + 1056));
			}
			while (ptr != null);
		}
		return num;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeVolumes(CVolumen* volume)
	{
		// Each node's next pointer is read before the node is freed, and the head is zeroed
		// afterwards so it never points at freed memory.
		_VOLUMEN* ptr = *(_VOLUMEN**)((byte*)volume + 4);
		if (ptr != null)
		{
			_VOLUMEN* ptr2;
			do
			{
				ptr2 = *(_VOLUMEN**)((byte*)ptr + 28);
				free((void*)ptr);
				ptr = ptr2;
			}
			while (ptr2 != null);
		}
		*(int*)((byte*)volume + 4) = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CVolumen* volume, _MOVIDO** head)
	{
		_MOVIDO* ptr = *(_MOVIDO**)head;
		if (ptr != null)
		{
			_MOVIDO* ptr2;
			do
			{
				ptr2 = *(_MOVIDO**)((byte*)ptr + 16);
				free((void*)ptr);
				ptr = ptr2;
			}
			while (ptr2 != null);
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CVolumen* volume, _TRANSPORTE** head)
	{
		_TRANSPORTE* ptr = *(_TRANSPORTE**)head;
		if (ptr != null)
		{
			_TRANSPORTE* ptr2;
			do
			{
				ptr2 = *(_TRANSPORTE**)((byte*)ptr + 48);
				// The two sub-lists are reachable only through this node, so they are freed before
				// it.
				Module1.FreeList(volume, (_MOVIDO**)((byte*)ptr + 40));
				Module1.FreeList(volume, (_MOVIDO**)((byte*)ptr + 44));
				free((void*)ptr);
				ptr = ptr2;
			}
			while (ptr2 != null);
		}
		*(int*)head = 0;
		return true;
	}

	/// <summary>
	/// Copies field by field into an existing record and returns target so the call can be chained.
	/// </summary>
	internal unsafe static CPunto* CopyPunto(CPunto* target, CPunto* source)
	{
		*(int*)((byte*)target + 44) = *(int*)((byte*)source + 44);
		*(sbyte*)((byte*)target + 24) = *(sbyte*)((byte*)source + 24);
		*(sbyte*)((byte*)target + 41) = *(sbyte*)((byte*)source + 41);
		*(double*)((byte*)target + 16) = *(double*)((byte*)source + 16);
		*(double*)((byte*)target + 32) = *(double*)((byte*)source + 32);
		*(byte*)((byte*)target + 40) = *(byte*)((byte*)source + 40);
		*(byte*)((byte*)target + 104) = *(byte*)((byte*)source + 104);
		*(double*)((byte*)target + 112) = *(double*)((byte*)source + 112);
		*(int*)((byte*)target + 120) = *(int*)((byte*)source + 120);
		*(byte*)((byte*)target + 124) = *(byte*)((byte*)source + 124);
		*(double*)((byte*)target + 152) = *(double*)((byte*)source + 152);
		*(sbyte*)((byte*)target + 160) = *(sbyte*)((byte*)source + 160);
		*(int*)((byte*)target + 164) = *(int*)((byte*)source + 164);
		*(byte*)((byte*)target + 248) = *(byte*)((byte*)source + 248);
		*(double*)((byte*)target + 256) = *(double*)((byte*)source + 256);
		*(int*)((byte*)target + 264) = *(int*)((byte*)source + 264);
		*(byte*)((byte*)target + 8) = *(byte*)((byte*)source + 8);
		// Each string is copied up to and including its terminator at the same offset in target;
		// bytes after it in target keep their old values. The source must be terminated within its
		// field.
		sbyte* ptr = (sbyte*)((byte*)source + 48);
		long ptr2 = (byte*)target + 48 - (byte*)ptr;
		sbyte* ptr3 = ptr;
		sbyte value;
		do
		{
			value = *ptr3;
			ptr3[ptr2] = value;
			ptr3 = ptr3 + 1;
		}
		while (value != 0);
		sbyte* ptr4 = (sbyte*)((byte*)source + 63);
		long ptr5 = (byte*)target + 63 - (byte*)ptr4;
		sbyte* ptr6 = ptr4;
		sbyte value2;
		do
		{
			value2 = *ptr6;
			ptr6[ptr5] = value2;
			ptr6 = ptr6 + 1;
		}
		while (value2 != 0);
		sbyte* ptr7 = (sbyte*)((byte*)source + 168);
		long ptr8 = (byte*)target + 168 - (byte*)ptr7;
		sbyte* ptr9 = ptr7;
		sbyte value3;
		do
		{
			value3 = *ptr9;
			ptr9[ptr8] = value3;
			ptr9 = ptr9 + 1;
		}
		while (value3 != 0);
		*(double*)((byte*)target + 80) = *(double*)((byte*)source + 80);
		*(double*)((byte*)target + 88) = *(double*)((byte*)source + 88);
		*(double*)((byte*)target + 128) = *(double*)((byte*)source + 128);
		*(double*)((byte*)target + 136) = *(double*)((byte*)source + 136);
		*(double*)((byte*)target + 224) = *(double*)((byte*)source + 224);
		*(double*)((byte*)target + 232) = *(double*)((byte*)source + 232);
		return target;
	}

	internal unsafe static _MDTCONFIGURACION* InitConfiguracion(_MDTCONFIGURACION* config)
	{
		Module1.ResetConfiguracion(config);
		return config;
	}

	/// <summary>
	/// Writing a zero first byte leaves both text fields empty.
	/// </summary>
	internal unsafe static void ResetConfiguracion(_MDTCONFIGURACION* config)
	{
		*(sbyte*)config = 0;
		*(sbyte*)((byte*)config + 512) = 0;
		*(int*)((byte*)config + 516) = 31;
		*(int*)((byte*)config + 520) = 0;
		*(double*)((byte*)config + 528) = 30.0;
	}

	/// <summary>
	/// Clears no list head; lists already held would be lost, so ClearMdt is the way to release
	/// them.
	/// </summary>
	internal unsafe static void InitMdt(CMDTVar* mdt)
	{
		*(sbyte*)((byte*)mdt + 8) = 0;
		*(int*)((byte*)mdt + 12) = 0;
		*(double*)((byte*)mdt + 32) = 0.0;
		*(double*)((byte*)mdt + 24) = 0.0;
		*(double*)((byte*)mdt + 16) = 0.0;
		*(double*)((byte*)mdt + 56) = 0.0;
		*(double*)((byte*)mdt + 48) = 0.0;
		*(double*)((byte*)mdt + 40) = 0.0;
	}

	/// <summary>
	/// Every FreeList zeroes its head, so ClearMdt can run again on the same model without freeing
	/// twice.
	/// </summary>
	internal unsafe static void ClearMdt(CMDTVar* mdt)
	{
		Module1.FreeList(mdt, (_LINEAS**)((byte*)mdt + 68));
		Module1.FreeList(mdt, (_TRIANGULOS**)((byte*)mdt + 72));
		Module1.FreeList(mdt, (_PUNTOS**)((byte*)mdt + 64), true);
		Module1.FreeList(mdt, (_HAZPUNTOS**)((byte*)mdt + 648));
		Module1.FreeList(mdt, (_LINEASROTURA**)((byte*)mdt + 76));
		Module1.FreeList(mdt, (_CONTORNOS**)((byte*)mdt + 80));
		Module1.FreeList(mdt, (_CURVASNIVEL**)((byte*)mdt + 84));
		*(int*)((byte*)mdt + 12) = 0;
		*(double*)((byte*)mdt + 32) = 0.0;
		*(double*)((byte*)mdt + 24) = 0.0;
		*(double*)((byte*)mdt + 16) = 0.0;
		*(double*)((byte*)mdt + 56) = 0.0;
		*(double*)((byte*)mdt + 48) = 0.0;
		*(double*)((byte*)mdt + 40) = 0.0;
		Module1.ResetConfiguracion((_MDTCONFIGURACION*)((byte*)mdt + 88));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CMDTVar* mdt, _LINEAS** head)
	{
		_LINEAS* ptr = *(_LINEAS**)head;
		if (ptr != null)
		{
			_LINEAS* ptr2;
			do
			{
				ptr2 = *(_LINEAS**)((byte*)ptr + 24);
				free((void*)ptr);
				ptr = ptr2;
			}
			while (ptr2 != null);
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CMDTVar* mdt, _TRIANGULOS** head)
	{
		_TRIANGULOS* ptr = *(_TRIANGULOS**)head;
		if (ptr != null)
		{
			_TRIANGULOS* ptr2;
			do
			{
				ptr2 = *(_TRIANGULOS**)((byte*)ptr + 28);
				free((void*)ptr);
				ptr = ptr2;
			}
			while (ptr2 != null);
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CMDTVar* mdt, _HAZ** head)
	{
		_HAZ* ptr = *(_HAZ**)head;
		if (ptr != null)
		{
			_HAZ* ptr2;
			do
			{
				ptr2 = *(_HAZ**)((byte*)ptr + 16);
				free((void*)ptr);
				ptr = ptr2;
			}
			while (ptr2 != null);
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CMDTVar* mdt, _HAZPUNTOS** head)
	{
		_HAZPUNTOS* ptr = *(_HAZPUNTOS**)head;
		if (ptr != null)
		{
			_HAZPUNTOS* ptr2;
			do
			{
				ptr2 = *(_HAZPUNTOS**)((byte*)ptr + 4);
				// The node's first field is the head of its _HAZ list, so the node pointer doubles
				// as that head.
				Module1.FreeList(mdt, (_HAZ**)ptr);
				free((void*)ptr);
				ptr = ptr2;
			}
			while (ptr2 != null);
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CMDTVar* mdt, _LINEASROTURA** head)
	{
		_LINEASROTURA* ptr = *(_LINEASROTURA**)head;
		if (ptr != null)
		{
			_LINEASROTURA* ptr2;
			do
			{
				ptr2 = *(_LINEASROTURA**)((byte*)ptr + 264);
				// Each break line owns its line list at 260, which is freed before the break line
				// itself.
				Module1.FreeList(mdt, (_LINEAS**)((byte*)ptr + 260));
				free((void*)ptr);
				ptr = ptr2;
			}
			while (ptr2 != null);
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CMDTVar* mdt, _CONTORNOS** head)
	{
		_CONTORNOS* ptr = *(_CONTORNOS**)head;
		if (ptr != null)
		{
			_CONTORNOS* ptr2;
			do
			{
				ptr2 = *(_CONTORNOS**)((byte*)ptr + 264);
				Module1.FreeList(mdt, (_PUNTOS**)((byte*)ptr + 260), true);
				free((void*)ptr);
				ptr = ptr2;
			}
			while (ptr2 != null);
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CMDTVar* mdt, _CURVASNIVEL** head)
	{
		_CURVASNIVEL* ptr = *(_CURVASNIVEL**)head;
		if (ptr != null)
		{
			_CURVASNIVEL* ptr2;
			do
			{
				ptr2 = *(_CURVASNIVEL**)((byte*)ptr + 16);
				Module1.FreeList(mdt, (_PUNTOS**)((byte*)ptr + 12), true);
				free((void*)ptr);
				ptr = ptr2;
			}
			while (ptr2 != null);
		}
		*(int*)head = 0;
		return true;
	}

	/// <summary>
	/// An empty list gives 0; the next pointer is at 32.
	/// </summary>
	internal unsafe static int CountList(CMDTVar* mdt, _PUNTOS* list)
	{
		int num = 0;
		if (list != null)
		{
			do
			{
				list = (_PUNTOS*)(*(int*)((byte*)list + 32));
				num++;
			}
			while (list != null);
		}
		return num;
	}

	internal unsafe static int CountList(CMDTVar* mdt, _CONTORNOS* list)
	{
		int num = 0;
		if (list != null)
		{
			do
			{
				list = (_CONTORNOS*)(*(int*)((byte*)list + 264));
				num++;
			}
			while (list != null);
		}
		return num;
	}
}
