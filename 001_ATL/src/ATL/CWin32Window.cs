using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualC;
using ATL;
using Microsoft.VisualC.MFC;

namespace ATL {
    /// <summary>
    /// Holds one 8-byte native value. Copying and releasing it are handed to nvq and nvr instead of
    /// being done by plain assignment.
    /// </summary>
    [NativeCppClass, DebugInfoInPDB, MiscellaneousBits(0x40), StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct NativePointer
    {
        [SpecialName]
        public unsafe static void CopyFrom(NativePointer* destination, NativePointer* source)
        {
            Module1.nvq(destination, source);
        }

        [SpecialName]
        public unsafe static void Release(NativePointer* pointer)
        {
            Module1.nvr(pointer);
        }

        private long value;
    }
}

namespace Microsoft.VisualC.MFC {
    /// <summary>
    /// Wraps a native window handle so it can be passed where Windows Forms expects an
    /// IWin32Window, such as a dialog owner. The wrapper never destroys the window.
    /// </summary>
    public class CWin32Window : IWin32Window
    {
        private unsafe HWND__* m_hWnd;

        public virtual unsafe IntPtr Handle
        {
            get
            {
                return (IntPtr)(void*)this.m_hWnd;
            }
        }

        public unsafe CWin32Window(HWND__* hWnd)
        {
            this.m_hWnd = hWnd;
        }
    }
}
