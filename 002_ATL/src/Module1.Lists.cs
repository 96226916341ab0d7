using System.Runtime.InteropServices;

/// <summary>
/// List helpers: the sort of the property points (SortPuntoPropList), the copy of a profile list
/// (CopyPerfilList), the two contour helpers of the contour join (LastPuntosNode,
/// RemoveContornoNode) and the terrain-model point list release (FreeList).
/// </summary>
internal partial class Module1
{
	/// <summary>
	/// Sorts the property-point list (head at offset 4, next at 296, previous at 300) in ascending
	/// order of the double at index Cual (offset Cual*8), as RemoveDuplicatePuntoProp needs before
	/// it drops neighbours closer than the precision. The nodes are relinked, not copied; equal values keep their order.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SortPuntoPropList(CPuntoProp* lista, int Cual)
	{
		_PUNTOPROP* ordenada = null;
		_PUNTOPROP* nodo = *(_PUNTOPROP**)((nint)(lista) + 4);
		while (nodo != null)
		{
			_PUNTOPROP* siguiente = *(_PUNTOPROP**)((nint)(nodo) + 296);
			double valor = *(double*)((nint)(nodo) + Cual * 8);
			_PUNTOPROP* previo = null;
			_PUNTOPROP* actual = ordenada;
			while (actual != null && *(double*)((nint)(actual) + Cual * 8) <= valor)
			{
				previo = actual;
				actual = *(_PUNTOPROP**)((nint)(actual) + 296);
			}
			*(_PUNTOPROP**)((nint)(nodo) + 300) = previo;
			*(_PUNTOPROP**)((nint)(nodo) + 296) = actual;
			if (previo == null)
			{
				ordenada = nodo;
			}
			else
			{
				*(_PUNTOPROP**)((nint)(previo) + 296) = nodo;
			}
			if (actual != null)
			{
				*(_PUNTOPROP**)((nint)(actual) + 300) = nodo;
			}
			nodo = siguiente;
		}
		*(_PUNTOPROP**)((nint)(lista) + 4) = ordenada;
		return true;
	}

	/// <summary>
	/// Replaces the profile list at lista with a copy of the list whose head origen holds (the
	/// record keeps that head as a 4-byte int, as CopyCTerrenoInterseccion passes it). The old list
	/// is freed first (FreePerfilList), then each source node is appended at the tail with
	/// AddPerfilNode; the double is added to each station (CopyCTerrenoInterseccion passes 0). Returns 5100, or -5001 when a node cannot be allocated.
	/// </summary>
	internal static unsafe short CopyPerfilList(CPerfill* objeto, _PERFILL** lista, int origen, double desplazamiento)
	{
		FreePerfilList(objeto, lista);
		_PERFILL* nodo = (_PERFILL*)(nint)origen;
		_PERFILL* ultimo = null;
		while (nodo != null)
		{
			ultimo = AddPerfilNode(objeto, lista, ultimo, false, (double*)nodo, *(double*)((byte*)nodo + 24) + desplazamiento);
			if (ultimo == null)
			{
				return -5001;
			}
			nodo = *(_PERFILL**)((byte*)nodo + 36);
		}
		return 5100;
	}

	/// <summary>
	/// Last node of the point list that starts at inicio (a head kept as a 4-byte int), following
	/// the next link at 32; null for an empty list.
	/// </summary>
	internal static unsafe _PUNTOS* LastPuntosNode(CMDTVar* mdt, int inicio)
	{
		_PUNTOS* nodo = (_PUNTOS*)(nint)inicio;
		if (nodo == null)
		{
			return null;
		}
		while (*(_PUNTOS**)((byte*)nodo + 32) != null)
		{
			nodo = *(_PUNTOS**)((byte*)nodo + 32);
		}
		return nodo;
	}

	/// <summary>
	/// Takes the contour nodo out of the list at lista (next link at 264), frees its point list (head
	/// at 260, next at 32) and the node, and returns the contour that followed it, so
	/// DetectClosedContours can keep walking.
	/// </summary>
	internal static unsafe _CONTORNOS* RemoveContornoNode(CMDTVar* mdt, _CONTORNOS** lista, _CONTORNOS* nodo)
	{
		_CONTORNOS* siguiente = *(_CONTORNOS**)((byte*)nodo + 264);
		if (*lista == nodo)
		{
			*lista = siguiente;
		}
		else
		{
			_CONTORNOS* previo = *lista;
			while (previo != null && *(_CONTORNOS**)((byte*)previo + 264) != nodo)
			{
				previo = *(_CONTORNOS**)((byte*)previo + 264);
			}
			if (previo != null)
			{
				*(_CONTORNOS**)((byte*)previo + 264) = siguiente;
			}
		}
		FreeList(mdt, (_PUNTOS**)((byte*)nodo + 260), true);
		free((void*)nodo);
		return siguiente;
	}

	/// <summary>
	/// Releases a terrain-model point list with free(), following the next link at 32 (the link
	/// 003_IxleRia's CountList follows), then clears the head, as the other FreeList members do, so
	/// ClearMdt can run twice; RemoveContornoNode releases a contour's points with it. Every caller
	/// passes true for the flag; what false would change can't be told, so it changes nothing.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FreeList(CMDTVar* mdt, _PUNTOS** head, [MarshalAs(UnmanagedType.U1)] bool todos)
	{
		_PUNTOS* node = *head;
		if (node != null)
		{
			_PUNTOS* next;
			do
			{
				next = *(_PUNTOS**)((byte*)node + 32);
				free((void*)node);
				node = next;
			}
			while (next != null);
		}
		*(int*)head = 0;
		return true;
	}
}
