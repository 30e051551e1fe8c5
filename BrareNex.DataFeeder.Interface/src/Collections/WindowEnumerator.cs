/*
 * Returns the first top-level window a supplied callback accepts, by running Win32 EnumWindows
 * with Enumerate as its per-window handler.
 */
using System;
using System.Runtime.InteropServices;

namespace BrareNex.Collections;

public sealed class WindowEnumerator
{
	[DllImport("user32.dll")]
	private static extern bool EnumWindows(EnumWindowsCallback callback, ref object tag);

	[DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
	private static extern int GetWindowThreadProcessId(nint handle, out int processId);

	public delegate bool Callback(nint hWnd, object tag);

	private nint _bestHandle;
	private Callback _callback;

	public WindowEnumerator(Callback callback)
		=> _callback = callback;

	private bool Enumerate(nint handle, ref object tag)
	{
		if (_callback.Invoke(handle, tag))
		{
			_bestHandle = handle;
			// Returning false stops EnumWindows, so the first match wins.
			return false;
		}

		return true;
	}

	public nint FindWindow(object tag)
	{
		var ptag = tag;
		// Reset so that a search with no match returns zero.
		_bestHandle = IntPtr.Zero;
		var h = new EnumWindowsCallback(Enumerate);
		EnumWindows(h, ref ptag);
		// Keeps the delegate from being collected while native code still calls it.
		GC.KeepAlive(h);
		return _bestHandle;
	}

	private delegate bool EnumWindowsCallback(nint handle, ref object tag);
}
