/*
 * Helpers that search, count and release singly linked lists kept in unmanaged structures. Every
 * field is read through a fixed byte offset from the structure's start. The lookup and counting
 * routines follow a configuration list hung off a CTrans, and the _PUNTOS and _CONTORNOS lists,
 * and stop at a null next pointer. The FreeList overloads read each node's next pointer before
 * freeing it, free any sublists a node owns before the node itself, and then zero the head.
 * ClearMdt runs these overloads over every list a CMDTVar holds and resets its scalar fields and
 * embedded configuration, while InitMdt and InitConfiguracion only set scalar values.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Walks the list whose head pointer sits at offset 12 of the CTrans, comparing each node's
	/// leading int with index and following the next pointer at offset 1056. It returns the first
	/// match, or null when the list is empty or no node matches.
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
	/// count is overwritten at each node rather than incremented, so the result is the last node's
	/// leading int plus one. For nodes holding 0, 1 and 2 it returns 3, and an empty list gives 0.
	/// </summary>
	internal unsafe static int GetConfigCount(CTrans* trans)
	{
		_CONFIGTRANS* list = *(_CONFIGTRANS**)((byte*)trans + 12);
		int count = 0;
		if (list != null)
		{
			do
			{
				count = *(int*)list + 1;
				list = (_CONFIGTRANS*)(*(int*)((byte*)list + 1056));
			}
			while (list != null);
		}
		return count;
	}

	/// <summary>
	/// Counts nodes whose byte at offset 528 is nonzero, starting from configs rather than from the
	/// head stored in the CTrans.
	/// </summary>
	internal unsafe static int CountActiveConfigs(CTrans* trans, _CONFIGTRANS* configs)
	{
		_CONFIGTRANS* node = configs;
		int count = 0;
		if (configs != null)
		{
			do
			{
				if (*(byte*)((byte*)node + 528) != 0)
				{
					count++;
				}
				node = (_CONFIGTRANS*)(*(int*)((byte*)node + 1056));
			}
			while (node != null);
		}
		return count;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeVolumes(CVolumen* volume)
	{
		// Frees the _VOLUMEN chain whose head is at offset 4, then zeroes that head; it returns
		// true whatever the list held.
		_VOLUMEN* node = *(_VOLUMEN**)((byte*)volume + 4);
		if (node != null)
		{
			_VOLUMEN* next;
			do
			{
				// The next pointer at offset 28 is read before free, since the node's memory
				// cannot be read once released.
				next = *(_VOLUMEN**)((byte*)node + 28);
				free(node);
				node = next;
			}
			while (next != null);
		}
		*(int*)((byte*)volume + 4) = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CVolumen* volume, _MOVIDO** head)
	{
		_MOVIDO* node = *head;
		if (node != null)
		{
			_MOVIDO* next;
			do
			{
				next = *(_MOVIDO**)((byte*)node + 16);
				free(node);
				node = next;
			}
			while (next != null);
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CVolumen* volume, _TRANSPORTE** head)
	{
		_TRANSPORTE* node = *head;
		if (node != null)
		{
			_TRANSPORTE* next;
			do
			{
				next = *(_TRANSPORTE**)((byte*)node + 48);
				// Both _MOVIDO sublists, whose heads live inside the node at offsets 40 and 44,
				// are freed before their owning node.
				Module1.FreeList(volume, (_MOVIDO**)((byte*)node + 40));
				Module1.FreeList(volume, (_MOVIDO**)((byte*)node + 44));
				free(node);
				node = next;
			}
			while (next != null);
		}
		*(int*)head = 0;
		return true;
	}

	/// <summary>
	/// Copies only the listed offsets one by one, so bytes between them keep the target's existing
	/// values; target is returned for use in an expression.
	/// </summary>
	internal unsafe static CPunto* CopyCPunto(CPunto* target, CPunto* source)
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
		// The text fields at 48, 63 and 168 are copied up to and including the zero terminator,
		// with no length limit, so each source field must contain a terminator. offset is the
		// distance from the source field to the target field, so p[offset] writes the matching
		// target byte; source text "AB" writes three bytes.
		sbyte* text = (sbyte*)((byte*)source + 48);
		long offset = (byte*)target + 48 - (byte*)text;
		sbyte* p = text;
		sbyte c;
		do
		{
			c = *p;
			p[offset] = c;
			p = p + 1;
		}
		while (c != 0);
		sbyte* text2 = (sbyte*)((byte*)source + 63);
		long offset2 = (byte*)target + 63 - (byte*)text2;
		sbyte* p2 = text2;
		sbyte c2;
		do
		{
			c2 = *p2;
			p2[offset2] = c2;
			p2 = p2 + 1;
		}
		while (c2 != 0);
		sbyte* text3 = (sbyte*)((byte*)source + 168);
		long offset3 = (byte*)target + 168 - (byte*)text3;
		sbyte* p3 = text3;
		sbyte c3;
		do
		{
			c3 = *p3;
			p3[offset3] = c3;
			p3 = p3 + 1;
		}
		while (c3 != 0);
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
	/// InitConfiguracion and ClearMdt both call this, so a cleared CMDTVar gets the same
	/// configuration values as a newly set up one. Only the first byte of each text field at 0 and
	/// 512 is zeroed.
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
	/// Writes only scalar fields; the list heads at offsets 64 to 84 and 648 are not touched here,
	/// and ClearMdt is what releases them.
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
	/// Every list is freed and its head zeroed before the int at 12 and the six doubles are
	/// cleared. The byte at offset 8 written by InitMdt is not changed, and the configuration
	/// embedded at offset 88 is reset last.
	/// </summary>
	internal unsafe static void ClearMdt(CMDTVar* mdt)
	{
		Module1.FreeList(mdt, (_LINEAS**)((byte*)mdt + 68));
		Module1.FreeList(mdt, (_TRIANGULOS**)((byte*)mdt + 72));
		// The _PUNTOS overload takes an extra flag, passed true here and for the _PUNTOS sublists
		// inside _CONTORNOS and _CURVASNIVEL nodes.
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
		_LINEAS* node = *head;
		if (node != null)
		{
			_LINEAS* next;
			do
			{
				next = *(_LINEAS**)((byte*)node + 24);
				free(node);
				node = next;
			}
			while (next != null);
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CMDTVar* mdt, _TRIANGULOS** head)
	{
		_TRIANGULOS* node = *head;
		if (node != null)
		{
			_TRIANGULOS* next;
			do
			{
				next = *(_TRIANGULOS**)((byte*)node + 28);
				free(node);
				node = next;
			}
			while (next != null);
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CMDTVar* mdt, _HAZ** head)
	{
		_HAZ* node = *head;
		if (node != null)
		{
			_HAZ* next;
			do
			{
				next = *(_HAZ**)((byte*)node + 16);
				free(node);
				node = next;
			}
			while (next != null);
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CMDTVar* mdt, _HAZPUNTOS** head)
	{
		_HAZPUNTOS* node = *head;
		if (node != null)
		{
			_HAZPUNTOS* next;
			do
			{
				next = *(_HAZPUNTOS**)((byte*)node + 4);
				// Each _HAZPUNTOS node holds its _HAZ list head at offset 0, so the node pointer
				// itself is passed as that head and the sublist is freed before the node.
				Module1.FreeList(mdt, (_HAZ**)node);
				free(node);
				node = next;
			}
			while (next != null);
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CMDTVar* mdt, _LINEASROTURA** head)
	{
		_LINEASROTURA* node = *head;
		if (node != null)
		{
			_LINEASROTURA* next;
			do
			{
				next = *(_LINEASROTURA**)((byte*)node + 264);
				// The _LINEAS sublist whose head is at offset 260 is released before its node,
				// since the head is stored inside the node.
				Module1.FreeList(mdt, (_LINEAS**)((byte*)node + 260));
				free(node);
				node = next;
			}
			while (next != null);
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CMDTVar* mdt, _CONTORNOS** head)
	{
		_CONTORNOS* node = *head;
		if (node != null)
		{
			_CONTORNOS* next;
			do
			{
				next = *(_CONTORNOS**)((byte*)node + 264);
				Module1.FreeList(mdt, (_PUNTOS**)((byte*)node + 260), true);
				free(node);
				node = next;
			}
			while (next != null);
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CMDTVar* mdt, _CURVASNIVEL** head)
	{
		_CURVASNIVEL* node = *head;
		if (node != null)
		{
			_CURVASNIVEL* next;
			do
			{
				next = *(_CURVASNIVEL**)((byte*)node + 16);
				Module1.FreeList(mdt, (_PUNTOS**)((byte*)node + 12), true);
				free(node);
				node = next;
			}
			while (next != null);
		}
		*(int*)head = 0;
		return true;
	}

	/// <summary>
	/// Counts nodes by following the next pointer at offset 32 until it is null; an empty list
	/// gives 0 and a single node gives 1.
	/// </summary>
	internal unsafe static int CountList(CMDTVar* mdt, _PUNTOS* list)
	{
		int count = 0;
		if (list != null)
		{
			do
			{
				list = (_PUNTOS*)(*(int*)((byte*)list + 32));
				count++;
			}
			while (list != null);
		}
		return count;
	}

	internal unsafe static int CountList(CMDTVar* mdt, _CONTORNOS* list)
	{
		int count = 0;
		if (list != null)
		{
			do
			{
				// _CONTORNOS nodes keep their next pointer at offset 264, the same offset their
				// FreeList overload follows.
				list = (_CONTORNOS*)(*(int*)((byte*)list + 264));
				count++;
			}
			while (list != null);
		}
		return count;
	}
}
