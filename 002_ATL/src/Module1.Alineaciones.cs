/*
 * Frees four kinds of singly linked native lists. Each overload walks from the head, reads the
 * next pointer, frees the node, and finally clears the head. The overloads differ only in node
 * type and in the byte offset of the next link: 144, 176, 112 and 108. The alignments argument is
 * never read, and each overload returns true.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FreeAlineacionesList(CAlineaciones* alignments, _ALINEACION** head)
	{
		_ALINEACION* node = *head;
		while (node != null)
		{
			// The link must be read before free, since the node's memory is no longer valid
			// afterwards.
			_ALINEACION* next = *(_ALINEACION**)((ulong)node + 144uL);
			free((void*)node);
			node = next;
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FreeAlineacionesList(CAlineaciones* alignments, AxisNode** head)
	{
		AxisNode* node = *head;
		while (node != null)
		{
			AxisNode* next = *(AxisNode**)((ulong)node + 176uL);
			free((void*)node);
			node = next;
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FreeAlineacionesList(CAlineaciones* alignments, ErrorStringNode** head)
	{
		ErrorStringNode* node = *head;
		while (node != null)
		{
			ErrorStringNode* next = *(ErrorStringNode**)((ulong)node + 112uL);
			free((void*)node);
			node = next;
		}
		*(int*)head = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FreeAlineacionesList(CAlineaciones* alignments, _PUNTOSREPLANTEO** head)
	{
		_PUNTOSREPLANTEO* node = *head;
		while (node != null)
		{
			_PUNTOSREPLANTEO* next = *(_PUNTOSREPLANTEO**)((ulong)node + 108uL);
			free((void*)node);
			node = next;
		}
		*(int*)head = 0;
		return true;
	}
}
