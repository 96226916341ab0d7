/*
 * Releases parcel data held in native linked lists. Vertex and editor lists are freed node by
 * node. Each parcel first frees its vertex list at offset 1120 and, recursively, its child parcel
 * list at offset 1136, then frees itself.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FreeParcelVertices(CParcelario* parcelario, _VERTICESPARCELA** head)
	{
		_VERTICESPARCELA* node = *head;
		while (node != null)
		{
			_VERTICESPARCELA* next = *(_VERTICESPARCELA**)((ulong)node + 36uL);
			free((void*)node);
			node = next;
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FreeParcels(CParcelario* parcelario, PARCELA** head)
	{
		PARCELA* node = *head;
		while (node != null)
		{
			// The sibling link at 1128 is read before the node is freed.
			PARCELA* next = *(PARCELA**)((ulong)node + 1128uL);
			FreeParcelVertices(parcelario, (_VERTICESPARCELA**)((ulong)node + 1120uL));
			FreeParcels(parcelario, (PARCELA**)((ulong)node + 1136uL));
			free(node);
			node = next;
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FreeEditorList(CParcelario* parcelario, _EDITOR** head)
	{
		_EDITOR* node = *head;
		while (node != null)
		{
			_EDITOR* next = *(_EDITOR**)((ulong)node + 108uL);
			free((void*)node);
			node = next;
		}
		*(int*)head = 0;
		return true;
	}
}
