/*
 * Declares an opaque 8-byte value type standing in for a native C++ class's layout.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct OdRxObjectPtr
{
    /// <summary>
    /// The one 64-bit field fills exactly the declared eight bytes.
    /// </summary>
    private long storage;
}
