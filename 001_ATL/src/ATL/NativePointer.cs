using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualC;
using ATL;
using Microsoft.VisualC.MFC;

namespace ATL {
    /// <summary>
    /// Holds one 8-byte native value. Copying and releasing it are handed to CopyGcRoot and
    /// ReleaseGcRoot instead of being done by plain assignment.
    /// </summary>
    [NativeCppClass, DebugInfoInPDB, MiscellaneousBits(0x40), StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativePointer
    {
        [SpecialName]
        public unsafe static void CopyFrom(NativePointer* destination, NativePointer* source)
        {
            Module1.CopyGcRoot(destination, source);
        }

        [SpecialName]
        public unsafe static void Release(NativePointer* pointer)
        {
            Module1.ReleaseGcRoot(pointer);
        }

        private long value;
    }
}
