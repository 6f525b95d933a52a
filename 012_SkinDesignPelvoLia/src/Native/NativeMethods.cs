using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SkinDesign.PelvoLia.Native
{
	/// <summary>
	/// The Win32 calls, constants and structures of the skinned window frame. They exist only on
	/// Windows, so callers reach them only where IsWinXP, IsWinVista_Win7_Win8 or IsWin10 holds.
	/// </summary>
	public static class NativeMethods
	{
		public static bool IsWinXP
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor >= 1; }
		}

		public static bool IsWinVista_Win7_Win8
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 6; }
		}

		public static bool IsWin10
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 10; }
		}

		public static readonly IntPtr TRUE = new IntPtr(1);
		public static readonly IntPtr FALSE = IntPtr.Zero;
		public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

		public const string TOOLTIPS_CLASS = "tooltips_class32";

		public const int WM_SETTEXT = 0x000C;
		public const int WM_ERASEBKGND = 0x0014;
		public const int WM_WINDOWPOSCHANGED = 0x0047;
		public const int WM_HELP = 0x0053;
		public const int WM_NCCALCSIZE = 0x0083;
		public const int WM_NCHITTEST = 0x0084;
		public const int WM_NCPAINT = 0x0085;
		public const int WM_NCACTIVATE = 0x0086;
		public const int WM_NCMOUSEMOVE = 0x00A0;
		public const int WM_NCLBUTTONDOWN = 0x00A1;
		public const int WM_SYSCOMMAND = 0x0112;
		public const int WM_MOUSEFIRST = 0x0200;
		public const int WM_MOUSEMOVE = 0x0200;
		public const int WM_LBUTTONUP = 0x0202;
		public const int WM_NCMOUSELEAVE = 0x02A2;

		public const int TTM_TRACKACTIVATE = 0x0411;
		public const int TTM_TRACKPOSITION = 0x0412;
		public const int TTM_SETMAXTIPWIDTH = 0x0418;

		public const int PM_REMOVE = 0x0001;

		public const int HTCLIENT = 1;
		public const int HTCAPTION = 2;
		public const int HTSYSMENU = 3;
		public const int HTMINBUTTON = 8;
		public const int HTMAXBUTTON = 9;
		public const int HTLEFT = 10;
		public const int HTRIGHT = 11;
		public const int HTTOP = 12;
		public const int HTTOPLEFT = 13;
		public const int HTTOPRIGHT = 14;
		public const int HTBOTTOM = 15;
		public const int HTBOTTOMLEFT = 16;
		public const int HTBOTTOMRIGHT = 17;
		public const int HTBORDER = 18;
		public const int HTCLOSE = 20;
		public const int HTHELP = 21;

		public const int SC_MINIMIZE = 0xF020;
		public const int SC_MAXIMIZE = 0xF030;
		public const int SC_CLOSE = 0xF060;
		public const int SC_RESTORE = 0xF120;

		public const int WS_SYSMENU = 0x00080000;
		public const int WS_POPUP = unchecked((int)0x80000000);
		public const int WS_EX_LAYERED = 0x00080000;
		public const int WS_EX_COMPOSITED = 0x02000000;

		public const uint DCX_WINDOW = 0x0001;
		public const uint DCX_CACHE = 0x0002;
		public const uint DCX_CLIPSIBLINGS = 0x0010;
		public const uint DCX_INTERSECTRGN = 0x0080;

		public const uint SWP_NOSIZE = 0x0001;
		public const uint SWP_NOMOVE = 0x0002;
		public const uint SWP_NOZORDER = 0x0004;
		public const uint SWP_NOACTIVATE = 0x0010;
		public const uint SWP_FRAMECHANGED = 0x0020;
		public const uint SWP_NOOWNERZORDER = 0x0200;

		public const uint RDW_INVALIDATE = 0x0001;
		public const uint RDW_UPDATENOW = 0x0100;
		public const uint RDW_FRAME = 0x0400;

		public const uint MF_STRING = 0x0000;
		public const uint MF_BYPOSITION = 0x0400;
		public const uint MF_SEPARATOR = 0x0800;

		public enum TernaryRasterOperations : uint
		{
			SRCCOPY = 0x00CC0020
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;

			public System.Drawing.Rectangle Rect
			{
				get { return new System.Drawing.Rectangle(left, top, right - left, bottom - top); }
			}

			public static RECT FromRectangle(System.Drawing.Rectangle rectangle)
			{
				RECT r = new RECT();
				r.left = rectangle.Left;
				r.top = rectangle.Top;
				r.right = rectangle.Right;
				r.bottom = rectangle.Bottom;
				return r;
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct NCCALCSIZE_PARAMS
		{
			public RECT rectProposed;
			public RECT rectBeforeMove;
			public RECT rectClientBeforeMove;
			public IntPtr lpPos;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct HELPINFO
		{
			public int cbSize;
			public int iContextType;
			public int iCtrlId;
			public IntPtr hItemHandle;
			public int dwContextId;
			public int MousePosX;
			public int MousePosY;
		}

		[StructLayout(LayoutKind.Sequential)]
		public class TRACKMOUSEEVENT
		{
			public int cbSize = Marshal.SizeOf(typeof(TRACKMOUSEEVENT));
			public int dwFlags;
			public IntPtr hwndTrack;
			public int dwHoverTime;
		}

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern bool PeekMessage(ref Message msg, IntPtr hWnd, int wMsgFilterMin, int wMsgFilterMax, int wRemoveMsg);

		[DllImport("user32.dll")]
		public static extern IntPtr GetDCEx(IntPtr hWnd, IntPtr hrgnClip, uint flags);

		[DllImport("user32.dll")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		[DllImport("user32.dll")]
		public static extern int GetWindowRect(IntPtr hWnd, ref RECT rect);

		[DllImport("user32.dll")]
		public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);

		[DllImport("user32.dll")]
		public static extern bool RedrawWindow(IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags);

		[DllImport("user32.dll")]
		public static extern int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool bRedraw);

		[DllImport("user32.dll")]
		public static extern IntPtr GetSystemMenu(IntPtr hWnd, int bRevert);

		[DllImport("user32.dll")]
		public static extern int GetMenuItemCount(IntPtr hMenu);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool AppendMenu(IntPtr hMenu, uint uFlags, int uIDNewItem, string lpNewItem);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool ModifyMenu(IntPtr hMenu, uint uPosition, uint uFlags, int uIDNewItem, string lpNewItem);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr CreateWindowEx(int dwExStyle, string lpClassName, string lpWindowName, int dwStyle, int x, int y, int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr lpParam);

		[DllImport("user32.dll")]
		public static extern bool DestroyWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern void DisableProcessWindowsGhosting();

		[DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
		public static extern int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList);

		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

		[DllImport("gdi32.dll")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

		[DllImport("gdi32.dll")]
		public static extern bool BitBlt(IntPtr hdc, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, TernaryRasterOperations dwRop);

		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);

		[DllImport("gdi32.dll")]
		public static extern bool DeleteDC(IntPtr hdc);
	}
}
