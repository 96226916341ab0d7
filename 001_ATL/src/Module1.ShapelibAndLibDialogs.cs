/*
 * Puts typed wrappers over imported C runtime calls for memory, string copying and buffered file
 * I/O, and adds a few small pieces of glue. GetPointAddress does raw pointer arithmetic on a point
 * array. The DBF readers turn DBFReadAttribute's pointer into an int, a double or a raw string.
 * For each of six dialog types, three one-line functions give the base runtime class, data
 * exchange and message map. The SADF functions form a file-I/O set in which an int* handle is
 * really the _iobuf* returned by fopen, cast back on every call, so a handle from SADFOpen must
 * end with SADFClose.
 */
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms.ToolTips;
using Microsoft.VisualC;
using ATL;
using Microsoft.VisualC.MFC;

internal partial class Module1
{
    // Déclarations
    /// <summary>
    /// These C runtime entry points are imported from ZentaTec.dll, so memory from malloc or realloc
    /// and handles from fopen must go back only through these same imports.
    /// </summary>
    [DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static unsafe void* malloc(ulong size);

    /// <summary>
    /// Returns 0 on success, as in standard C; after this the stream pointer must not be used
    /// again.
    /// </summary>
    [DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static unsafe int fclose(_iobuf* stream);

    /// <summary>
    /// Returns null when the file cannot be opened, and SADFOpen passes that null on unchanged.
    /// </summary>
    [DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static unsafe _iobuf* fopen(sbyte* filename, sbyte* mode);

    /// <summary>
    /// The old block may move, so only the returned pointer is valid afterwards, as with standard C
    /// realloc.
    /// </summary>
    [DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static unsafe void* realloc(void* memblock, ulong size);

    /// <summary>
    /// As in standard C, the destination is padded with zero bytes up to count, and it is not
    /// null-terminated when the source is count bytes or longer.
    /// </summary>
    [DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static unsafe sbyte* strncpy(sbyte* strDest, sbyte* strSource, ulong count);

    [DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static unsafe int fseek(_iobuf* stream, int offset, int origin);

    /// <summary>
    /// Returns -1 on error as in standard C, which SADFTell turns into 4294967295 when it casts to
    /// uint.
    /// </summary>
    [DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static unsafe int ftell(_iobuf* stream);

    [DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static unsafe ulong fwrite(void* buffer, ulong size, ulong count, _iobuf* stream);

    [DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static unsafe ulong fread(void* buffer, ulong size, ulong count, _iobuf* stream);

    [DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static unsafe int remove(sbyte* path);

    [DllImport("E:\\copia_LanCad\\ZentaTec\\ZentaTec.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static unsafe int fflush(_iobuf* stream);

    /// <summary>
    /// Reads the array's first 8 bytes as a base address and steps 24 bytes per element. For
    /// example, index 2 gives base + 48, so the index must lie inside the array's storage.
    /// </summary>
    internal static unsafe AcGePoint3d* GetPointAddress(Point3dArray* array, int index) {
        return (AcGePoint3d*)(index * 24L + *(long*)array);
    }
    /// <summary>
    /// Choosing malloc for null lets callers grow a buffer from nothing with one call. nNewSize is
    /// widened to ulong, so it is expected to be non-negative.
    /// </summary>
    internal static unsafe void* ReallocOrMalloc(void* pMem, int nNewSize) {
        void* result;
        if (pMem == null) {
            result = malloc((ulong)nNewSize);
        } else {
            result = realloc(pMem, (ulong)nNewSize);
        }
        return result;
    }
    /// <summary>
    /// _Dest is dereferenced once, so the bytes go into the buffer that *_Dest points at, and
    /// *_Dest itself is left unchanged.
    /// </summary>
    internal static unsafe sbyte* CopyStringToBuffer(sbyte** _Dest, sbyte* _Source, ulong _Count) {
        return strncpy(*_Dest, _Source, _Count);
    }
    /// <summary>
    /// Same logic as ReallocOrMalloc; either one can be used on a block that came from the other,
    /// because both use the same imports.
    /// </summary>
    internal static unsafe void* ReallocOrMallocAlt(void* pMem, int nNewSize) {
        void* result;
        if (pMem == null) {
            result = malloc((ulong)nNewSize);
        } else {
            result = realloc(pMem, (ulong)nNewSize);
        }
        return result;
    }
    /// <summary>
    /// A null pointer from DBFReadAttribute gives 0, so a missing value cannot be told apart from a stored zero.
    /// The cast truncates toward zero, so 3.9 becomes 3 and -3.9 becomes -3.
    /// </summary>
    internal static unsafe int DBFReadIntegerAttribute(DBFInfo* psDBF, int iRecord, int iField) {

        // Type code 78 is passed here, and the returned pointer is read as a double.
        double* ptr = (double*)DBFReadAttribute(psDBF, iRecord, iField, 78);

        if (ptr != null) {
            return (int)(*ptr);
        }
        return 0;
    }
    /// <summary>
    /// A null pointer from DBFReadAttribute gives 0.0, with the same ambiguity as the integer reader.
    /// </summary>
    internal static unsafe double DBFReadDoubleAttribute(DBFInfo* psDBF, int iRecord, int iField) {

        double* ptr = (double*)DBFReadAttribute(psDBF, iRecord, iField, 78);

        if (ptr != null) {
            return *ptr;
        }
        return 0.0;
    }
    /// <summary>
    /// Returns the pointer from DBFReadAttribute unchanged, so callers must handle null themselves.
    /// </summary>
    internal static unsafe sbyte* DBFReadStringAttribute(DBFInfo* psDBF, int iRecord, int iField) {
        // Passes type code 67 instead of the 78 used by the numeric readers.
        return (sbyte*)DBFReadAttribute(psDBF, iRecord, iField, 67);
    }
    /// <summary>
    /// Every dialog's class getter returns the same CDialogRuntimeClass() result. Only the message map getter
    /// differs from one dialog to the next.
    /// </summary>
    internal static unsafe CRuntimeClass* CLibProtocoloDlgBaseClass() {
        return CDialogRuntimeClass();
    }
    /// <summary>
    /// The dialog is passed to DoDataExchange as a CWnd*, so each dialog type must derive from CWnd.
    /// </summary>
    internal static unsafe void DoDataExchange(CLibProtocoloDlg* dialog, CDataExchange* pDX) {
        DoDataExchange((CWnd*)dialog, pDX);
    }
    /// <summary>
    /// The dialog argument is ignored, because the message map comes from CLibProtocoloDlgMessageMap() alone.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetMessageMap(CLibProtocoloDlg* dialog) {
        return CLibProtocoloDlgMessageMap();
    }
    /// <summary>
    /// Same three-function pattern as above, for CLibImportarFicheroRejilla.
    /// </summary>
    internal static unsafe CRuntimeClass* CLibImportarFicheroRejillaBaseClass() {
        return CDialogRuntimeClass();
    }
    internal static unsafe void DoDataExchange(CLibImportarFicheroRejilla* dialog, CDataExchange* pDX) {
        DoDataExchange((CWnd*)dialog, pDX);
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(CLibImportarFicheroRejilla* dialog) {
        return CLibImportarFicheroRejillaMessageMap();
    }
    /// <summary>
    /// Same pattern for CLibImportarFicheroKMLGoogleDlg; every dialog's message map comes from its
    /// own parameterless getter.
    /// </summary>
    internal static unsafe CRuntimeClass* CLibImportarFicheroKMLGoogleDlgBaseClass() {
        return CDialogRuntimeClass();
    }
    internal static unsafe void DoDataExchange(CLibImportarFicheroKMLGoogleDlg* dialog, CDataExchange* pDX) {
        DoDataExchange((CWnd*)dialog, pDX);
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(CLibImportarFicheroKMLGoogleDlg* dialog) {
        return CLibImportarFicheroKMLGoogleDlgMessageMap();
    }
    internal static unsafe CRuntimeClass* CLibImportarExportarASCIIBaseClass() {
        return CDialogRuntimeClass();
    }
    internal static unsafe void DoDataExchange(CLibImportarExportarASCII* dialog, CDataExchange* pDX) {
        DoDataExchange((CWnd*)dialog, pDX);
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(CLibImportarExportarASCII* dialog) {
        return CLibImportarExportarASCIIMessageMap();
    }
    internal static unsafe CRuntimeClass* CLibImportarFicheroGeograficasDlgBaseClass() {
        return CDialogRuntimeClass();
    }
    internal static unsafe void DoDataExchange(CLibImportarFicheroGeograficasDlg* dialog, CDataExchange* pDX) {
        DoDataExchange((CWnd*)dialog, pDX);
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(CLibImportarFicheroGeograficasDlg* dialog) {
        return CLibImportarFicheroGeograficasDlgMessageMap();
    }
    internal static unsafe CRuntimeClass* CLibEnviarRecibirDlgBaseClass() {
        return CDialogRuntimeClass();
    }
    internal static unsafe void DoDataExchange(CLibEnviarRecibirDlg* dialog, CDataExchange* pDX) {
        DoDataExchange((CWnd*)dialog, pDX);
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(CLibEnviarRecibirDlg* dialog) {
        return CLibEnviarRecibirDlgMessageMap();
    }
    /// <summary>
    /// The _iobuf* is returned as int*, so callers hold it as an opaque handle and hand it to the
    /// other SADF functions.
    /// </summary>
    internal static unsafe int* SADFOpen(sbyte* pszFilename, sbyte* pszAccess) {
        return (int*)fopen(pszFilename, pszAccess);
    }
    /// <summary>
    /// size and nmemb widen to ulong for fread, and the item count is cut back to uint.
    /// </summary>
    internal static unsafe uint SADFRead(void* p, uint size, uint nmemb, int* file) {
        return (uint)fread(p, size, nmemb, (_iobuf*)file);
    }
    internal static unsafe uint SADFWrite(void* p, uint size, uint nmemb, int* file) {
        return (uint)fwrite(p, size, nmemb, (_iobuf*)file);
    }
    /// <summary>
    /// offset is cast to int, so values above 2147483647 become negative. fseek's 0 or -1 result
    /// comes back as 0 or 4294967295.
    /// </summary>
    internal static unsafe uint SADFSeek(int* file, uint offset, int whence) {
        return (uint)fseek((_iobuf*)file, (int)offset, whence);
    }
    internal static unsafe uint SADFTell(int* file) {
        return (uint)ftell((_iobuf*)file);
    }
    internal static unsafe int SADFFlush(int* file) {
        return fflush((_iobuf*)file);
    }
    internal static unsafe int SADFClose(int* file) {
        return fclose((_iobuf*)file);
    }
    /// <summary>
    /// Works on a path instead of a handle, so no file needs to be open.
    /// </summary>
    internal static unsafe int SADRemove(sbyte* filename) {
        return remove(filename);
    }
}
