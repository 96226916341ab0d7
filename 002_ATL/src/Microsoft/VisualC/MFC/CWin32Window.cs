/*
 * Wraps a native window handle pointer as a Windows Forms IWin32Window, returning the same address
 * from Handle.
 */
using System;
using System.Windows.Forms;

namespace Microsoft.VisualC.MFC
{
public class CWin32Window : IWin32Window
{
	private unsafe WindowHandle* m_hWnd;
	public unsafe CWin32Window(WindowHandle* hWnd)
	{
		this.m_hWnd = hWnd;
	}

	public virtual unsafe IntPtr Handle
	{
		get
		{
			return (IntPtr)(void*)this.m_hWnd;
		}
	}
}
}
