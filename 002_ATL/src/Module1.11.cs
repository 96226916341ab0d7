using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Each function here walks a singly linked list, saving the next link before free, then writes
	/// 0 to the head. All return true. Alignment links sit at offset 144.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FreeAlignments(CAlineaciones* alignments, _ALINEACION** head)
	{
		_ALINEACION* ptr = *head;
		while (ptr != null)
		{
			_ALINEACION* ptr2 = *(_ALINEACION**)((ulong)ptr + 144uL);
			free((void*)ptr);
			ptr = ptr2;
		}
		*(int*)head = 0;
		bool result = true;
		return result;
	}

	/// <summary>
	/// Axis nodes link through offset 176.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FreeAxisList(CAlineaciones* alignments, AxisNode** head)
	{
		AxisNode* ptr = *head;
		while (ptr != null)
		{
			AxisNode* ptr2 = *(AxisNode**)((ulong)ptr + 176uL);
			free((void*)ptr);
			ptr = ptr2;
		}
		*(int*)head = 0;
		bool result = true;
		return result;
	}

	/// <summary>
	/// Error string nodes link through offset 112.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FreeErrorStrings(CAlineaciones* alignments, ErrorStringNode** head)
	{
		ErrorStringNode* ptr = *head;
		while (ptr != null)
		{
			ErrorStringNode* ptr2 = *(ErrorStringNode**)((ulong)ptr + 112uL);
			free((void*)ptr);
			ptr = ptr2;
		}
		*(int*)head = 0;
		bool result = true;
		return result;
	}

	/// <summary>
	/// Stake-out point nodes link through offset 108.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FreeReplantPoints(CAlineaciones* alignments, _PUNTOSREPLANTEO** head)
	{
		_PUNTOSREPLANTEO* ptr = *head;
		while (ptr != null)
		{
			_PUNTOSREPLANTEO* ptr2 = *(_PUNTOSREPLANTEO**)((ulong)ptr + 108uL);
			free((void*)ptr);
			ptr = ptr2;
		}
		*(int*)head = 0;
		bool result = true;
		return result;
	}
}
