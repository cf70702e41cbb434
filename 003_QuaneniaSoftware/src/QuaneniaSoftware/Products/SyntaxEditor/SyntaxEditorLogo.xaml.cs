using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Products.SyntaxEditor {
	/// <summary>
	/// Represents a logo for SyntaxEditor.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never), DesignTimeVisible(false)]
	public class SyntaxEditorLogo : Canvas, System.Windows.Markup.IComponentConnector {

		/// <summary>
		/// Initializes a new instance of the SyntaxEditorLogo object.
		/// </summary>
		public SyntaxEditorLogo() : base() {
			this.InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public void InitializeComponent() {
			if (_contentLoaded)
				return;
			_contentLoaded = true;
			System.Uri resourceLocater = new System.Uri("/QuaneniaSoftware.SyntaxEditor.Wpf351;component/utility/syntaxeditorlogo.xaml" +
					"", System.UriKind.Relative);
			System.Windows.Application.LoadComponent(this,resourceLocater);
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
			switch (connectionId)
			{
			case 1:
			this.LogoBorder = ((System.Windows.Shapes.Rectangle)(target));
			return;
			case 2:
			this.LogoCanvas = ((System.Windows.Controls.Canvas)(target));
			return;
			case 3:
			this.BracketLeftPath = ((System.Windows.Shapes.Path)(target));
			return;
			case 4:
			this.BracketRightPath = ((System.Windows.Shapes.Path)(target));
			return;
			case 5:
			this.LinePath = ((System.Windows.Shapes.Path)(target));
			return;
			case 6:
			this.CursorPath = ((System.Windows.Shapes.Path)(target));
			return;
			case 7:
			this.ArrowPath = ((System.Windows.Shapes.Path)(target));
			return;
			case 8:
			this.SelectionPath = ((System.Windows.Shapes.Path)(target));
			return;
			case 9:
			this.TextPath = ((System.Windows.Shapes.Path)(target));
			return;
			case 10:
			this.HighlightPath = ((System.Windows.Shapes.Path)(target));
			return;
			case 11:
			this.ShadowRectangle = ((System.Windows.Shapes.Rectangle)(target));
			return;
			case 12:
			this.UnderlinePath = ((System.Windows.Shapes.Path)(target));
			return;
			case 13:
			this.TitleTextBlock = ((System.Windows.Controls.TextBlock)(target));
			return;
			case 14:
			this.SubtitleTextBlock = ((System.Windows.Controls.TextBlock)(target));
			return;
			}
			this._contentLoaded = true;
		}

		internal System.Windows.Shapes.Rectangle LogoBorder;
		internal System.Windows.Controls.Canvas LogoCanvas;
		internal System.Windows.Shapes.Path BracketLeftPath;
		internal System.Windows.Shapes.Path BracketRightPath;
		internal System.Windows.Shapes.Path LinePath;
		internal System.Windows.Shapes.Path CursorPath;
		internal System.Windows.Shapes.Path ArrowPath;
		internal System.Windows.Shapes.Path SelectionPath;
		internal System.Windows.Shapes.Path TextPath;
		internal System.Windows.Shapes.Path HighlightPath;
		internal System.Windows.Shapes.Rectangle ShadowRectangle;
		internal System.Windows.Shapes.Path UnderlinePath;
		internal System.Windows.Controls.TextBlock TitleTextBlock;
		internal System.Windows.Controls.TextBlock SubtitleTextBlock;

		private bool _contentLoaded;
	}

}
