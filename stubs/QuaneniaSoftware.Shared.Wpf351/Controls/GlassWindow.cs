// Stand-in for the vendor shared library's GlassWindow (QuaneniaSoftware.Windows.Controls), written from
// its use in 006 DialogContainer.xaml(.cs): a window whose caption icon and title can be hidden.
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace QuaneniaSoftware.Windows.Controls
{
	public class GlassWindow : Window
	{
		public static readonly DependencyProperty IsIconVisibleProperty = DependencyProperty.Register("IsIconVisible",
			typeof(bool), typeof(GlassWindow), new PropertyMetadata(true, OnCaptionPropertyChanged));

		public static readonly DependencyProperty IsTitleVisibleProperty = DependencyProperty.Register("IsTitleVisible",
			typeof(bool), typeof(GlassWindow), new PropertyMetadata(true, OnCaptionPropertyChanged));

		private const int GWL_EXSTYLE = -20;
		private const int WS_EX_DLGMODALFRAME = 0x0001;
		private const uint SWP_FRAMECHANGED = 0x0020, SWP_NOMOVE = 0x0002, SWP_NOSIZE = 0x0001, SWP_NOZORDER = 0x0004;
		private const uint WM_SETICON = 0x0080;

		[DllImport("user32.dll")]
		private static extern int GetWindowLong(IntPtr hWnd, int index);

		[DllImport("user32.dll")]
		private static extern int SetWindowLong(IntPtr hWnd, int index, int value);

		[DllImport("user32.dll")]
		private static extern bool SetWindowPos(IntPtr hWnd, IntPtr after, int x, int y, int cx, int cy, uint flags);

		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		private string hiddenTitle;

		/// <summary>Gets or sets whether the caption shows the window icon.</summary>
		public bool IsIconVisible
		{
			get { return (bool)GetValue(IsIconVisibleProperty); }
			set { SetValue(IsIconVisibleProperty, value); }
		}

		/// <summary>Gets or sets whether the caption shows the window title.</summary>
		public bool IsTitleVisible
		{
			get { return (bool)GetValue(IsTitleVisibleProperty); }
			set { SetValue(IsTitleVisibleProperty, value); }
		}

		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);
			UpdateCaption();
		}

		private static void OnCaptionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((GlassWindow)d).UpdateCaption();
		}

		private void UpdateCaption()
		{
			// The title is hidden by moving it aside while the caption should not show it
			if (!IsTitleVisible && hiddenTitle == null)
			{
				hiddenTitle = Title ?? string.Empty;
				Title = string.Empty;
			}
			else if (IsTitleVisible && hiddenTitle != null)
			{
				Title = hiddenTitle;
				hiddenTitle = null;
			}

			IntPtr handle = new WindowInteropHelper(this).Handle;
			if (handle == IntPtr.Zero) return;
			int exStyle = GetWindowLong(handle, GWL_EXSTYLE);
			exStyle = IsIconVisible ? exStyle & ~WS_EX_DLGMODALFRAME : exStyle | WS_EX_DLGMODALFRAME;
			SetWindowLong(handle, GWL_EXSTYLE, exStyle);
			if (!IsIconVisible)
			{
				SendMessage(handle, WM_SETICON, new IntPtr(1), IntPtr.Zero);
				SendMessage(handle, WM_SETICON, IntPtr.Zero, IntPtr.Zero);
			}
			SetWindowPos(handle, IntPtr.Zero, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOZORDER | SWP_FRAMECHANGED);
		}
	}
}
