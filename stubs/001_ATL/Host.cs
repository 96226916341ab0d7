// Stand-in for the CAD host (ObjectARX) as 001_ATL calls it, not the host itself: a database of
// objects reached through object ids (each id holds a stub record pointing at the object), class
// descriptors, open by id with the class and erased checks, close, the read assert of worldDraw,
// the host's memory and reactor release. Open/close state is 002_ATL's host stand-in
// (stubs/002_ATL/Host.cs), reached as atl2. Plain in-memory records only; nothing is drawn.
extern alias atl2;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
	private sealed class HostEntry
	{
		internal IntPtr Object;
		internal IntPtr Class;
		internal bool Erased;
	}

	private static readonly Dictionary<IntPtr, HostEntry> hostDatabase = new Dictionary<IntPtr, HostEntry>();
	private static readonly Dictionary<string, IntPtr> hostClasses = new Dictionary<string, IntPtr>();
	private static readonly Dictionary<IntPtr, IntPtr> hostClassParent = new Dictionary<IntPtr, IntPtr>();
	private static readonly HashSet<IntPtr> hostReleased = new HashSet<IntPtr>();
	private static IntPtr hostSymbolServices;

	/// <summary>The class descriptor of name (made once), derived from parent.</summary>
	internal static unsafe AcRxClass* HostClass(string name, AcRxClass* parent)
	{
		if (!hostClasses.TryGetValue(name, out IntPtr record))
		{
			record = Marshal.StringToHGlobalAnsi(name);
			hostClasses[name] = record;
			hostClassParent[record] = (IntPtr)parent;
		}
		return (AcRxClass*)record;
	}

	internal static unsafe AcRxClass* HostObjectClass() => HostClass("AcDbObject", null);

	internal static unsafe AcRxClass* HostEntityClass() => HostClass("AcDbEntity", HostObjectClass());

	private static unsafe bool HostIsKindOf(IntPtr cls, AcRxClass* desc)
	{
		for (IntPtr c = cls; c != IntPtr.Zero; c = hostClassParent.TryGetValue(c, out IntPtr p) ? p : IntPtr.Zero)
		{
			if (c == (IntPtr)desc)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>AcDb3dPolylineVertex::desc().</summary>
	internal static unsafe AcRxClass* AcDb3dPolylineVertexDesc() => HostClass("AcDb3dPolylineVertex", HostEntityClass());

	/// <summary>AcDb2dVertex::desc().</summary>
	internal static unsafe AcRxClass* AcDb2dVertexDesc() => HostClass("AcDb2dVertex", HostEntityClass());

	/// <summary>AcDbAttribute::desc().</summary>
	internal static unsafe AcRxClass* AcDbAttributeDesc() => HostClass("AcDbAttribute", HostEntityClass());

	/// <summary>AcDbBlockTableRecord::desc().</summary>
	internal static unsafe AcRxClass* AcDbBlockTableRecordDesc() => HostClass("AcDbBlockTableRecord", HostObjectClass());

	/// <summary>Adds obj of class cls to the database; its id (the stub's address) goes to id.</summary>
	internal static unsafe void HostAddObject(AcDbObjectId* id, void* obj, AcRxClass* cls)
	{
		IntPtr stub = Marshal.AllocHGlobal(8);
		*(long*)stub = (long)obj;
		hostDatabase[stub] = new HostEntry { Object = (IntPtr)obj, Class = (IntPtr)cls };
		*(long*)id = (long)stub;
	}

	internal static unsafe void HostErase(AcDbObjectId id)
	{
		hostDatabase[(IntPtr)(*(long*)&id)].Erased = true;
	}

	/// <summary>
	/// acdbOpenAcDbObject: a null or unknown id gives eNullObjectId, an erased object eWasErased
	/// unless openErased, an object not of desc's class eNotThatKindOfClass, one already open
	/// eWasOpenForWrite; otherwise the object is opened in mode and written to pObj.
	/// </summary>
	internal static unsafe Acad.ErrorStatus acdbOpenAcDbObject(AcDbObject** pObj, AcDbObjectId id, AcDb.OpenMode mode, AcRxClass* desc, bool openErased)
	{
		*pObj = null;
		if (!hostDatabase.TryGetValue((IntPtr)(*(long*)&id), out HostEntry entry))
		{
			return Acad.ErrorStatus.eNullObjectId;
		}
		if (entry.Erased && !openErased)
		{
			return Acad.ErrorStatus.eWasErased;
		}
		if (desc != null && !HostIsKindOf(entry.Class, desc))
		{
			return Acad.ErrorStatus.eNotThatKindOfClass;
		}
		Acad.ErrorStatus es = atl2::Module1.HostOpen((AcDbObject*)entry.Object, mode);
		if (es == Acad.ErrorStatus.eOk)
		{
			*pObj = (AcDbObject*)entry.Object;
		}
		return es;
	}

	/// <summary>acdbOpenAcDbEntity: the same open, for any entity.</summary>
	internal static unsafe Acad.ErrorStatus acdbOpenAcDbEntity(AcDbEntity** pEnt, AcDbObjectId id, AcDb.OpenMode mode, bool openErased)
	{
		return acdbOpenAcDbObject((AcDbObject**)pEnt, id, mode, HostEntityClass(), openErased);
	}

	/// <summary>AcDbObject::close.</summary>
	internal static unsafe Acad.ErrorStatus HostClose(AcDbObject* obj) => atl2::Module1.HostClose(obj);

	/// <summary>AcDbObject::assertReadEnabled, as worldDraw calls it.</summary>
	internal static unsafe void AssertReadEnabledForDraw(AcDbObject* obj) => atl2::Module1.AssertReadEnabledForDraw(obj);

	/// <summary>Two ids are equal when they hold the same stub.</summary>
	internal static unsafe bool c5ObjIdIsEqualTo(AcDbStub* a, AcDbStub* b)
	{
		return a == b;
	}

	/// <summary>acdbSymUtil's services object (made once).</summary>
	internal static unsafe AcDbSymbolUtilities.Services* SymbolUtilitiesServices()
	{
		if (hostSymbolServices == IntPtr.Zero)
		{
			hostSymbolServices = Marshal.AllocHGlobal(8);
			*(long*)hostSymbolServices = 0L;
		}
		return (AcDbSymbolUtilities.Services*)hostSymbolServices;
	}

	/// <summary>The host's allocator (the C runtime's).</summary>
	internal static unsafe void* HostAllocate(ulong size) => malloc(size);

	internal static unsafe void HostFree(void* p) => delete(p);

	/// <summary>delete[] of a block held by a native array or handle.</summary>
	internal static unsafe void DeleteArray(ulong p) => delete((void*)p);

	/// <summary>The host's AcRxObject destructor, which the reactors' destructors call: recorded.</summary>
	internal static unsafe void AcRxObjectDestructor(AcRxObject* obj)
	{
		hostReleased.Add((IntPtr)obj);
	}

	internal static unsafe bool HostIsReleased(void* obj) => hostReleased.Contains((IntPtr)obj);
}
