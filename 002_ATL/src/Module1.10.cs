using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Vertex nodes link through offset 36. Each next link is saved before its node is freed.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FreeParcelVertices(CParcelario* parcelario, _VERTICESPARCELA** head)
	{
		_VERTICESPARCELA* ptr = *head;
		while (ptr != null)
		{
			_VERTICESPARCELA* ptr2 = *(_VERTICESPARCELA**)((ulong)ptr + 36uL);
			free((void*)ptr);
			ptr = ptr2;
		}
		*(int*)head = 0;
		bool result = true;
		return result;
	}

	/// <summary>
	/// Each parcel owns a vertex list at 1120 and a child list at 1136. Both are freed before the
	/// node, recursing into nested parcels.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FreeParcels(CParcelario* parcelario, PARCELA** head)
	{
		PARCELA* ptr = *head;
		while (ptr != null)
		{
			// The sibling link must be saved before free releases the node.
			PARCELA* ptr2 = *(PARCELA**)((ulong)ptr + 1128uL);
			FreeParcelVertices(parcelario, (_VERTICESPARCELA**)((ulong)ptr + 1120uL));
			FreeParcels(parcelario, (PARCELA**)((ulong)ptr + 1136uL));
			free(ptr);
			ptr = ptr2;
		}
		*(int*)head = 0;
		bool result = true;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FreeEditors(CParcelario* parcelario, _EDITOR** head)
	{
		_EDITOR* ptr = *head;
		while (ptr != null)
		{
			_EDITOR* ptr2 = *(_EDITOR**)((ulong)ptr + 108uL);
			free((void*)ptr);
			ptr = ptr2;
		}
		*(int*)head = 0;
		bool result = true;
		return result;
	}
}
