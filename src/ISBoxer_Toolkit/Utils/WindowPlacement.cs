using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Utils
{
	/// <summary>
	/// Where a window was and in which state, kept in the global settings (XML) so that the main
	/// window comes back as it was left. It is read from and applied to the Form itself (Bounds,
	/// RestoreBounds, WindowState), so it works wherever Windows Forms does. showCmd uses the Win32
	/// SW_* numbers (1 normal, 2 minimized, 3 maximized) that callers test.
	/// </summary>
	public class WindowPlacement
	{
		const int SW_SHOWNORMAL = 1;
		const int SW_SHOWMINIMIZED = 2;
		const int SW_SHOWMAXIMIZED = 3;

		public int showCmd;

		/// <summary>
		/// The bounds of the window in its normal (not minimized or maximized) state.
		/// </summary>
		public int Left;
		public int Top;
		public int Width;
		public int Height;

		public static WindowPlacement GetWindowPlacement(Form form)
		{
			WindowPlacement wp = new WindowPlacement();
			Rectangle normal;
			switch (form.WindowState)
			{
				case FormWindowState.Maximized:
					wp.showCmd = SW_SHOWMAXIMIZED;
					normal = form.RestoreBounds;
					break;
				case FormWindowState.Minimized:
					wp.showCmd = SW_SHOWMINIMIZED;
					normal = form.RestoreBounds;
					break;
				default:
					wp.showCmd = SW_SHOWNORMAL;
					normal = form.Bounds;
					break;
			}
			wp.Left = normal.Left;
			wp.Top = normal.Top;
			wp.Width = normal.Width;
			wp.Height = normal.Height;
			return wp;
		}

		/// <summary>
		/// Applies the stored placement. Returns false, and leaves the window alone, when no usable
		/// size was stored or the stored bounds lie on no screen that exists now.
		/// </summary>
		public bool SetWindowPlacement(Form form)
		{
			if (Width <= 0 || Height <= 0)
				return false;
			Rectangle normal = new Rectangle(Left, Top, Width, Height);
			bool visible = false;
			foreach (Screen screen in Screen.AllScreens)
			{
				if (screen.WorkingArea.IntersectsWith(normal))
				{
					visible = true;
					break;
				}
			}
			if (!visible)
				return false;

			form.WindowState = FormWindowState.Normal;
			form.Bounds = normal;
			if (showCmd == SW_SHOWMAXIMIZED)
				form.WindowState = FormWindowState.Maximized;
			return true;
		}

		[DllImport("gdi32.dll", EntryPoint = "CreateDC", CharSet = CharSet.Auto)]
		static extern IntPtr NativeCreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);

		[DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
		static extern bool NativeDeleteDC(IntPtr hdc);

		[DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
		static extern int NativeGetDeviceCaps(IntPtr hdc, int index);

		/// <summary>
		/// Creates a device context (gdi32). Returns IntPtr.Zero where gdi32 is not available, which
		/// callers already treat as "no device context".
		/// </summary>
		public static IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData)
		{
			try
			{
				return NativeCreateDC(lpszDriver, lpszDevice, lpszOutput, lpInitData);
			}
			catch (DllNotFoundException)
			{
				return IntPtr.Zero;
			}
			catch (EntryPointNotFoundException)
			{
				return IntPtr.Zero;
			}
		}

		public static void DeleteDC(IntPtr hdc)
		{
			NativeDeleteDC(hdc);
		}

		public static int GetDeviceCaps(IntPtr hdc, int index)
		{
			return NativeGetDeviceCaps(hdc, index);
		}
	}
}
