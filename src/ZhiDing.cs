/*
 * Keeps the game's own window above other windows, doing this once per process. Awake enumerates
 * all windows to find the current process's top-level window and reads its rectangle. It then
 * calls SetWindowPos with HWND_TOPMOST (-1) and SWP_SHOWWINDOW (64), keeping the same position and
 * size. StarNum stops the work from repeating when the component is created again.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using UnityEngine;

public class ZhiDing : MonoBehaviour
{
	[DllImport("user32.dll")]
	private static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

	[DllImport("user32.dll", SetLastError = true)]
	public static extern bool EnumWindows(ZhiDing.WNDENUMPROC lpEnumFunc, uint lParam);

	[DllImport("user32.dll", SetLastError = true)]
	public static extern IntPtr GetParent(IntPtr hWnd);

	[DllImport("user32.dll")]
	public static extern uint GetWindowThreadProcessId(IntPtr hWnd, ref uint lpdwProcessId);

	[DllImport("kernel32.dll")]
	public static extern void SetLastError(uint dwErrCode);

	private void Awake()
	{
		if (ZhiDing.StarNum != 0)
		{
			return;
		}
		ZhiDing.RECT rect = default(ZhiDing.RECT);
		rect.left = 0;
		rect.right = 0;
		rect.top = 0;
		rect.bottom = 0;
		IntPtr processWnd = ZhiDing.GetProcessWnd();
		ZhiDing.GetWindowRect(processWnd, ref rect);
		int width = rect.right - rect.left;
		int height = rect.bottom - rect.top;
		ZhiDing.SetWindowPos(processWnd, -1, rect.left, rect.top, width, height, 64U);
		ZhiDing.StarNum = 1;
	}

	[DllImport("user32.dll")]
	private static extern bool GetWindowRect(IntPtr hWnd, ref ZhiDing.RECT lpRect);

	public static IntPtr GetProcessWnd()
	{
		ZhiDing.ProcessWindowFinder finder = new ZhiDing.ProcessWindowFinder();
		uint lParam = (uint)Process.GetCurrentProcess().Id;
		// EnumWindows returns false both when the callback stops it and when it fails. The
		// callback clears the last error on a match, so a nonzero error means a real failure.
		if (!ZhiDing.EnumWindows(new ZhiDing.WNDENUMPROC(finder.OnEnumWindow), lParam))
		{
			if (Marshal.GetLastWin32Error() != 0)
			{
				return IntPtr.Zero;
			}
		}
		return finder.ptrWnd;
	}

	public static int StarNum;

	public Rect screenPosition;

	private sealed class ProcessWindowFinder
	{
		internal bool OnEnumWindow(IntPtr hwnd, uint lParam)
		{
			uint processId = 0U;
			// Only windows without a parent count as the process's main window.
			if (ZhiDing.GetParent(hwnd) == IntPtr.Zero)
			{
				ZhiDing.GetWindowThreadProcessId(hwnd, ref processId);
				if (processId == lParam)
				{
					this.ptrWnd = hwnd;
					ZhiDing.SetLastError(0U);
					// Returning false stops enumeration at the first match.
					return false;
				}
			}
			return true;
		}

		internal IntPtr ptrWnd;
	}

	private struct RECT
	{
		public int left;

		public int top;

		public int right;

		public int bottom;
	}

	public delegate bool WNDENUMPROC(IntPtr hwnd, uint lParam);
}
