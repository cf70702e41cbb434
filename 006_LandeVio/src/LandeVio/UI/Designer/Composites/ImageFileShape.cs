/*
 * Implements a movable, resizable, rotatable and mirrorable rectangle that displays an image
 * loaded from a file. FinishCreatingShape builds the visual content: the rectangle shape with the
 * image stacked on top of it, clipped to the rectangle's size and corner radius. It also binds the
 * image to the shape properties and removes the rectangle's outline. Double-clicking a shape that
 * is not read-only opens a file dialog, and the chosen file is decoded into the image unless it is
 * already the loaded file. Dispose removes the handlers and releases the image.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Common.Logging;
using Microsoft.Practices.Unity;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Designer.Properties;
using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Modules.Core;

namespace LandeVio.UI.Designer.Composites
{
	public class ImageFileShape : SimpleRectangleBase
	{
		public new RectangleProperties Properties
		{
			get { return base.Properties as RectangleProperties; }
		}

		/// <summary>
		/// Null until FinishCreatingShape runs, and set back to null by Dispose.
		/// </summary>
		private LandeVioImage _image;
	    /// <summary>
	    /// Path of the currently loaded image. It is set only after a successful load and reset to
	    /// an empty string on failure or when the file is missing.
	    /// </summary>
	    private string _imageFile;
	    private LineProperties _lineProperties;
		private readonly IApplicationServices _applicationServices;
		private readonly Microsoft.Practices.Unity.IUnityContainer 
			_container;
		private static readonly ILog Logger = LogManager.GetCurrentClassLogger();
		protected LandeVioImage Image
		{
			get { return _image; }
		}

		public ImageFileShape(Point origin, IDesignerContext context):
			base(SimpleRectangleBehaviors.Move | 
			SimpleRectangleBehaviors.Resize | 
			SimpleRectangleBehaviors.Rotate | 
			SimpleRectangleBehaviors.Mirror)
		{
			InitializeComponent(CreateRectangle(), origin, context);
			_applicationServices = context.ApplicationServices();
			_container = context.IocContainer();
		}
		
		public override void FinishCreatingShape()
		{
			base.FinishCreatingShape();

			// The grid stacks the rectangle shape and the image. The image is added second, so it
			// is drawn above the shape.
			var resultGrid = new Grid();

			ContentControl.Content = resultGrid;

			var border = new Border
			{
				Height = Shape.Height,
				Width = Shape.Width,
				Background = new SolidColorBrush(Colors.White)
			};
		    _image = new LandeVioImage {Margin = new Thickness(0)};
			
			// The border's size and corner radius follow the shape through these bindings. As the
			// image's opacity mask, the border clips the image to the rectangle's rounded outline.
			border.SetBinding(Border.CornerRadiusProperty, 
				new Binding
				{
					Path = new PropertyPath("RoundedCornerRadius"), 
					Source = Shape
				});
			
			border.SetBinding(FrameworkElement.HeightProperty, new Binding
			{
				Path = new PropertyPath("Height"), 
				Source = Shape
			});
			
			border.SetBinding(FrameworkElement.WidthProperty, new Binding
			{
				Path = new PropertyPath("Width"), 
				Source = Shape
			});

			var visual = new VisualBrush(border);
			_image.OpacityMask = visual;

			resultGrid.Children.Add(Shape);
			resultGrid.Children.Add(_image);

			// Must run after the image is created, because InitializeShapeProperties uses the
			// image when Properties is a ShapeBasicProperties.
			InitializeShapeProperties();
			_lineProperties = Properties as LineProperties;
			if (_lineProperties != null)
			{
				// The handler is attached before the line is set to zero thickness and
				// transparent, so the image margin follows those values if the setters raise the
				// event.
				_lineProperties.PropertyChanged += LinePropertiesChanged;
				_lineProperties.LineThickness = 0;
				_lineProperties.LineColor = new SolidColorBrush(Colors.Transparent);
			}
			ContentControl.MouseDoubleClick += ContentControlOnMouseDoubleClick;
		}

		protected void RemoveEditable()
		{
			// After this call, double-clicking no longer opens the file dialog for this shape.
			ContentControl.MouseDoubleClick -= ContentControlOnMouseDoubleClick;
		}

		private void LinePropertiesChanged(object sender, PropertyChangedEventArgs e)
		{
			if (_lineProperties == null)
				return;
			if (_image == null)
				return;
			if (e.PropertyName != "LineThickness")
				return;

			// The image is inset by the line thickness on every side. For example, a thickness of
			// 2 gives a margin of 2, so the image stays inside the outline.
			_image.Margin = new Thickness(_lineProperties.LineThickness);
		}

		protected virtual void InitializeShapeProperties()
		{
			var shapeProperties = Properties as ShapeBasicProperties;
			if (shapeProperties != null)
			{
                _image.DataContext = shapeProperties;
                shapeProperties.SetupShapeBindings(_image);
			}
		}

        public virtual void LoadImageFromFile()
        {
            // The start folder is read from the container as a string registered under the name
            // "BrowseDirectory".
            var initialDirectory = _container.Resolve<string>("BrowseDirectory");
            var fileFilters = _applicationServices.GetImageFileFilter();
            var dialogTitle = Strings.Dialogs.Title_ImageOpen;
            var filename = _applicationServices.FileOpenDialog(dialogTitle, fileFilters, initialDirectory);
            // A null or empty result from the dialog leaves the current image unchanged.
            if (!string.IsNullOrEmpty(filename))
            {
                LoadImage(filename);
            }
        }

        protected void LoadImage(string filename)
		{
			try
			{
				// For a missing file, both the image and the recorded path are cleared.
				if (!File.Exists(filename))
				{
                    _imageFile = string.Empty;
                    _image.Source = null;
					return;
				}
			    // A file that is already loaded is not decoded again.
			    if (filename.Equals(_imageFile)) return;
				var tempImage = new BitmapImage();
				tempImage.BeginInit();
				// The decode height is ten times the shape height, truncated to an int. For
				// example, a height of 40.5 gives 405 pixels.
				tempImage.DecodePixelHeight = (int) (Height * 10);
				tempImage.UriSource = new Uri(filename);
				tempImage.EndInit();
				// Freezing makes the bitmap immutable before it is assigned.
				tempImage.Freeze();
				_image.Source = tempImage;
                Logger.Debug(m => m("Loaded image {0}", filename));
                _imageFile = filename;
			}
			catch (Exception ex)
            {
				// Any failure during loading is logged and leaves no image and an empty path.
				Logger.Error(m => m("Could not load image: {0}. Error: {1}", filename, ex.ToString()));
				_imageFile = string.Empty;
				if (_image != null)
				{
					_image.Source = null;
				}
			}
		}

		private void ContentControlOnMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (!IsReadOnly)
			{
				LoadImageFromFile();
			}
		}
		

		/// <summary>
		/// Clearing the DataContext detaches the image from the shape properties before the
		/// reference is dropped and the base class is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (_lineProperties != null)
			{
				_lineProperties.PropertyChanged -= LinePropertiesChanged;
			}
			if (ContentControl != null)
			{
				ContentControl.MouseDoubleClick -= ContentControlOnMouseDoubleClick;
			}
			if (_image != null)
			{
				_image.DataContext = null;
				_image = null;
			}
			base.Dispose(disposing);
		}
	}
}
