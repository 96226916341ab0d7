// Stand-in for the CAD host (ObjectARX) as the parts call it, not the host itself: an object table
// for open/close and the read/write asserts, point transformation by a 4x4 matrix, and selection
// sets. Plain in-memory records only; nothing is drawn.
using System;
using System.Collections.Generic;

internal partial class Module1
{
	private sealed class HostObjectState
	{
		internal AcDb.OpenMode Mode;
		internal bool Open;
		internal bool Modified;
	}

	private static readonly Dictionary<IntPtr, HostObjectState> hostObjects = new Dictionary<IntPtr, HostObjectState>();
	private static readonly HashSet<long> hostSelectionSets = new HashSet<long>();
	private static long hostNextSelectionSet = 1;

	/// <summary>
	/// Opens a database object: it enters the table open in mode. An object never opened is taken as
	/// not yet in a database, and every access to it is allowed, as the host allows for new objects.
	/// </summary>
	internal static unsafe Acad.ErrorStatus HostOpen(AcDbObject* obj, AcDb.OpenMode mode)
	{
		if (hostObjects.TryGetValue((IntPtr)obj, out HostObjectState state) && state.Open)
		{
			return Acad.ErrorStatus.eWasOpenForWrite;
		}
		hostObjects[(IntPtr)obj] = new HostObjectState { Mode = mode, Open = true, Modified = state?.Modified ?? false };
		return Acad.ErrorStatus.eOk;
	}

	internal static unsafe Acad.ErrorStatus HostClose(AcDbObject* obj)
	{
		if (!hostObjects.TryGetValue((IntPtr)obj, out HostObjectState state) || !state.Open)
		{
			return Acad.ErrorStatus.eNotOpenForRead;
		}
		state.Open = false;
		return Acad.ErrorStatus.eOk;
	}

	internal static unsafe bool HostIsModified(AcDbObject* obj)
	{
		return hostObjects.TryGetValue((IntPtr)obj, out HostObjectState state) && state.Modified;
	}

	/// <summary>AcDbObject::assertReadEnabled: a database object that is closed cannot be read.</summary>
	internal static unsafe void AssertReadEnabled(AcDbObject* obj)
	{
		if (hostObjects.TryGetValue((IntPtr)obj, out HostObjectState state) && !state.Open)
		{
			throw new InvalidOperationException("eNotOpenForRead");
		}
	}

	/// <summary>The same read assert, as worldDraw calls it.</summary>
	internal static unsafe void AssertReadEnabledForDraw(AcDbObject* obj)
	{
		AssertReadEnabled(obj);
	}

	/// <summary>
	/// AcDbObject::assertWriteEnabled(autoUndo, recordModified): the object must be open for write;
	/// a nonzero recordModified marks it modified.
	/// </summary>
	internal static unsafe void AssertWriteEnabled(AcDbObject* obj, int autoUndo, int recordModified)
	{
		if (hostObjects.TryGetValue((IntPtr)obj, out HostObjectState state))
		{
			if (!state.Open || state.Mode != AcDb.OpenMode.kForWrite)
			{
				throw new InvalidOperationException("eNotOpenForWrite");
			}
			if (recordModified != 0)
			{
				state.Modified = true;
			}
		}
	}

	/// <summary>
	/// AcGePoint3d::transformBy: p = M * (x, y, z, 1) with the 4x4 matrix of doubles stored by rows;
	/// the w row divides when it is not (0, 0, 0, 1). Returns the point.
	/// </summary>
	internal static unsafe AcGePoint3d* TransformBy(AcGePoint3d* point, AcGeMatrix3d* matrix)
	{
		double* p = (double*)point;
		double* m = (double*)matrix;
		double x = p[0], y = p[1], z = p[2];
		double w = m[12] * x + m[13] * y + m[14] * z + m[15];
		if (w == 0.0)
		{
			w = 1.0;
		}
		p[0] = (m[0] * x + m[1] * y + m[2] * z + m[3]) / w;
		p[1] = (m[4] * x + m[5] * y + m[6] * z + m[7]) / w;
		p[2] = (m[8] * x + m[9] * y + m[10] * z + m[11]) / w;
		return point;
	}

	/// <summary>
	/// A new selection set: its name (two native longs, the first holding the set's number) is
	/// written to ss. Returns 5100 (RTNORM).
	/// </summary>
	internal static unsafe int HostSSCreate(int* ss)
	{
		long number = hostNextSelectionSet++;
		hostSelectionSets.Add(number);
		ss[0] = (int)number;
		ss[1] = 0;
		return 5100;
	}

	internal static unsafe bool HostSSExists(int* ss) => hostSelectionSets.Contains(ss[0]);

	/// <summary>acedSSFree: releases the set; 5100 (RTNORM), or -5001 (RTERROR) for a set not held.</summary>
	internal static unsafe int acedSSFree(int* ss)
	{
		return hostSelectionSets.Remove(ss[0]) ? 5100 : -5001;
	}
}
