using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Telmebex.Most.Engine.Storage
{
	/// <summary>
	/// Closes the top-level windows (Explorer and the like) whose title holds TextToFind, so that
	/// they let go of the modification files they hold. Does nothing off Windows.
	/// </summary>
	public static class Unlocker
	{
		private const uint WM_CLOSE = 0x0010;

		private delegate bool EnumWindowsProc(IntPtr window, IntPtr parameter);

		[DllImport("user32.dll")]
		private static extern bool EnumWindows(EnumWindowsProc callback, IntPtr parameter);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern int GetWindowText(IntPtr window, StringBuilder text, int length);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern int GetWindowTextLength(IntPtr window);

		[DllImport("user32.dll")]
		private static extern bool PostMessage(IntPtr window, uint message, IntPtr wParam, IntPtr lParam);

		public static string TextToFind { get; set; }

		public static void CloseLockingWindows()
		{
			string text = TextToFind;
			if (!OperatingSystem.IsWindows() || string.IsNullOrEmpty(text)) return;
			EnumWindows((window, parameter) =>
			{
				StringBuilder title = new StringBuilder(GetWindowTextLength(window) + 1);
				GetWindowText(window, title, title.Capacity);
				if (title.ToString().Contains(text, StringComparison.OrdinalIgnoreCase))
				{
					Talritra.Logger.Log($"[Unlocker][Close]{title}");
					PostMessage(window, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
				}
				return true;
			}, IntPtr.Zero);
		}
	}
}
