/*
 * Hosts one designer shape on the document canvas and ties it to its settings object and its own
 * child container. A derived shape calls InitializeComponent, which creates the child container
 * and lets the subclass register types. It then resolves the optional Style, the settings object
 * and the element, wraps the element in a content control inside an AdornerDecorator, and places
 * that decorator at the origin. Create then adds the decorator to the canvas and binds the element
 * to the settings object. Encode and Decode pass through to that same settings object. IsPrinting
 * hides field codes, and Dispose releases the content control.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Shapes;
using Microsoft.Practices.Unity;
using LandeVio.UI.ElteTix.Controls;
using LandeVio.UI.ElteTix.Properties;

namespace LandeVio.UI.ElteTix.Shapes
{
	/// <summary>
	/// Derived shapes must run InitializeComponent before any other member. Until then Canvas,
	/// ContentControl, Decorator and the settings object are null, and members such as Create,
	/// IsDirty, Encode and Visibility use them without checks.
	/// </summary>
	public abstract class ElteTixShapeBase : IMBossShape, IDisposable, INotifyPropertyChanged
	{
		#region IMBossShape Members

		private bool _IsError;
		private bool _IsPrinting;
		/// <summary>
		/// One container per shape, made from the document context. It supplies the settings
		/// object, the element for the content control, the optional Style and every GetBehavior
		/// lookup.
		/// </summary>
		private IUnityContainer _shapeContainer;
		/// <summary>
		/// Resolved once, in InitializeComponent. This same instance is returned by Properties, set
		/// as the element's DataContext, and written and read by Encode and Decode.
		/// </summary>
		private ElteTixBaseProperties _shapeProperties;
		/// <summary>
		/// This is assigned only after InitializeIocContainer has been called, so an override of
		/// that method cannot rely on it yet.
		/// </summary>
		protected IMBossDesignerContext DocumentContext;
		/// <summary>
		/// Stored choice only; the IsShowFieldCodes getter masks it while printing.
		/// </summary>
		private bool _IsShowFieldCodes;
		/// <summary>
		/// Backing delegate for PropertyChanged; NotifyPropertyChanged invokes it directly.
		/// </summary>
		private PropertyChangedEventHandler _PropertyChanged;
		private bool _Disposed;

		protected Panel Canvas { get; private set; }
		protected ElteTixElementContentControl ContentControl { get; private set; }
		protected AdornerDecorator Decorator { get; private set; }
		protected Shape Shape { get; private set; }

		/// <summary>
		/// Registers types unique to this element type.
		/// </summary>
		/// <param name="container">The container.</param>
		protected abstract void InitializeIocContainer(IUnityContainer container);

		/// <summary>
		/// Initializes the base component.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="origin">The origin.</param>
		/// <param name="context">The document instance to which this 
		/// element and associated properties is to be attached.
		/// </param>
		/// <image url="$(SolutionDir)\Documentation\Images\ElteTixShapeBaseInit.png" scale="7"/>
		protected void InitializeComponent( FrameworkElement element, Point origin, IMBossDesignerContext context )
		{
			//create a child container for this element
			_shapeContainer = context.CreateChildContainer();
			//let derived element register anything special it needs in the container.
			InitializeIocContainer( _shapeContainer );

			DocumentContext = context;

			//retrieve the element style, if one is registered.
			Style style = null;
			if ( _shapeContainer.IsRegistered<Style>() )
				style = _shapeContainer.Resolve<Style>();

			Canvas = context.Canvas;

			//resolve the properties from the container.
			_shapeProperties = _shapeContainer.Resolve<ElteTixBaseProperties>();
			_shapeProperties.Origin = origin;
			Origin = origin;

			//build a content control to hold our shape. Allow it to stretch,
			//so that when we set the properties of the element, and because
			//the element doesn't have any explicit Canvas.Top/.Left properties set,
			//we don't get shunted to the top-left corner of the Canvas.
			ContentControl = new ElteTixElementContentControl( _shapeContainer, DocumentContext.DesignerView,
                                                             _shapeContainer.Resolve<IMBossElement>())
			                 	{
			                 		Content = element,
							Style = style,
			                 		Width = element.Width,
			                 		Height = element.Height
			                 	};

			//build a decorator, so it can hold adorners
			Decorator = new AdornerDecorator {Child = ContentControl};

			Shape = element as Shape;

			//set the layout properties to the canvas
			SetLayout( origin );
		}

		/// <summary>
		/// Exposed as object; InitializeShapeProperties casts it back and skips all binding if the
		/// cast gives null.
		/// </summary>
		public object Properties
		{
			get { return _shapeProperties; }
		}

		/// <summary>
		/// When this property gets dirty (true), the designer
		/// should know to check for changes made to this shape
		/// and then set the value back to false
		/// </summary>
		/// <value><c>true</c> if this shape's base properties are "dirty", meaning
		/// the properties have been changed by editing the element
		/// contents itself on the designer surface; <c>false</c> otherwise.</value>
		public bool IsDirty
		{
			// Reads and writes pass straight through to the settings object; no PropertyChanged is
			// raised from here.
			get { return _shapeProperties.IsDirty; }
			set { _shapeProperties.IsDirty = value; }
		}

		/// <summary>
		/// Signals that this element is in some kind of error state (like wrong data type entered into database field).
		/// </summary>
		/// <value><c>true</c> if this instance is in error; otherwise, <c>false</c>.</value>
		public bool IsError
		{
			get { return _IsError; }
			set
			{
				// The setter notifies on every assignment, even when the value is unchanged.
				_IsError = value;
				NotifyPropertyChanged( "IsError" );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is show field codes or displays
		/// the <see cref="Text">Text</see> value if its available.
		/// </summary>
		/// <value>True [default] displays the field codes associated with this element; 
		/// false displays the text value.</value>
		public virtual bool IsShowFieldCodes
		{
			// Example: with the stored flag true and IsPrinting true, this returns false; once
			// IsPrinting is false again it returns true without being set again. Neither this
			// setter nor IsPrinting announces "IsShowFieldCodes", so listeners must react to
			// "IsPrinting".
			get { return (IsPrinting == false) && _IsShowFieldCodes; }
			set { _IsShowFieldCodes = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether we are requesting data from the external
		/// source.  This is generally that the Data Map is currently visible.
		/// </summary>
		/// <value><c>true</c> if this instance is printing; otherwise, <c>false</c>.</value>
		/// <image url="$(SolutionDir)\Documentation\Images\IsPrintingSetter.png" scale="7"/>
		public bool IsPrinting
		{
			get { return _IsPrinting; }
			set
			{
				// Only the name "IsPrinting" is raised, although the effective IsShowFieldCodes
				// changes with it.
				_IsPrinting = value;
				NotifyPropertyChanged( "IsPrinting" );
			}
		}

		/// <summary>
		/// Some business object (like a Database) might want to increment the result set of data.
		/// </summary>
		public virtual void Increment()
		{
			//base implementation does nothing
		}

		/// <summary>
		/// The designer uses this method when the underlying data source is changing rows
		/// * NEW * for tables.
		/// </summary>
		/// <param name="row">The row.</param>
		public virtual void SetTableRow( int row )
		{
			//base implementation does nothing
		}

		/// <summary>
		/// After <see cref="Create">Create</see>ing a shape our base implementation
		/// initializes the shape's properties so they get spit out during <see cref="Encode">Encode</see>.
		/// Derived classes can override this function to do any other post-creation
		/// initialization. Each override should call the base version as well.
		/// </summary>
		/// <remarks>
		/// This is called by <see cref="Create">Create</see> after we add the element
		/// to the document.
		/// </remarks>
		public virtual void FinishCreatingShape()
		{
			// Reads back the element that InitializeComponent placed as the content control's
			// content.
			InitializeShapeProperties( ContentControl.Content as FrameworkElement );
		}

		/// <summary>
		/// Initializes the shape properties.
		/// </summary>
		/// <param name="target">The target.</param>
		protected virtual void InitializeShapeProperties( FrameworkElement target )
		{
			// The settings object is found through Properties, so a derived shape whose settings
			// object is not ElteTixBaseProperties gets no DataContext or bindings.
			var shp = Properties as ElteTixBaseProperties;
			if ( shp == null ) return;
			// DataContext is set before SetupShapeBindings, so bindings created there resolve
			// against the settings object.
			target.DataContext = shp;
			//setup the bindings for this shape.
			shp.SetupShapeBindings( target );
		}

		/// <summary>
		/// Selects the element.
		/// </summary>
		/// <image url="$(SolutionDir)\Documentation\Images\ElteTixShapeBaseSelect.png" scale="6.5"/>
		public virtual void Select()
		{
			if ( ContentControl != null )
			{
				// Selection is kept as the Selector.IsSelected attached property on the content
				// control, not as a field here.
				Selector.SetIsSelected( ContentControl, true );
			}
			// The designer view is activated even when there is no content control to mark.
			DocumentContext.ActivateDesignerView();
		}
		/// <summary>
		/// Unselects the element.
		/// </summary>
		public virtual void Unselect()
		{
			// Unlike Select, this leaves the designer view alone.
			if ( ContentControl != null )
			{
				Selector.SetIsSelected( ContentControl, false );
			}
		}

		/// <summary>
		/// Adds this shape to the designer surface.
		/// </summary>
		public void Create()
		{
			// The decorator is on the canvas before bindings are set up, because
			// FinishCreatingShape runs only after the add.
			Canvas.Children.Add( Decorator );
			FinishCreatingShape();
		}

		/// <summary>
		/// Deletes this shape and all its children (if a table). Event handler for buttons on property frames, 
		/// since they don't have a Shape (sender) property anymore...(maybe bad coding--it used to hook 
		/// the Shape.Delete() event handler to the buttons.)
		/// </summary>
		public virtual void Delete()
		{
			// This only takes the decorator off the canvas. The content control is not disposed
			// here; that happens only in Dispose.
			Canvas.Children.Remove( Decorator );
		}

		/// <summary>
		/// Gets a <c>behavior</c> from the Container
		/// </summary>
		/// <typeparam name="T">The behaviors type to lookup</typeparam>
		/// <returns></returns>
		public T GetBehavior<T>()
		{
			// Checking the registration first means an unregistered T yields default(T), which is
			// null for reference types, instead of leaving Resolve to build or fail.
			if ( _shapeContainer.IsRegistered<T>() )
				return _shapeContainer.Resolve<T>();
			return default(T);
		}

		/// <summary>
		/// Writes all the properties of this shape to a binary stream.
		/// </summary>
		/// <param name="writer">Encode the shape</param>
		/// <image url="$(SolutionDir)\Documentation\Images\ElteTixShapeBaseEncode.png" scale="7"/>
		public virtual void Encode( System.IO.BinaryWriter writer )
		{
			// Only the settings object is written. Overrides that write more must read it back in
			// the same order in Decode.
			_shapeProperties.Encode( writer );
		}
		/// <summary>
		/// Reads all the properties of this shape from a binary stream.
		/// </summary>
		/// <param name="reader">Decode a shape</param>
		/// <image url="$(SolutionDir)\Documentation\Images\ElteTixShapeBaseDecode.png" scale="7"/>
		public virtual void Decode( System.IO.BinaryReader reader )
		{
			// The same instance is both the reader's target and the argument, so decoded values
			// land in the object already bound as the element's DataContext.
			_shapeProperties.Decode( reader, _shapeProperties );
		}

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged
		{
			// A lock-free add. It combines the new handler with a snapshot and stores the result
			// only if the field still holds that snapshot; otherwise it retries with the newer
			// value. Example: if another add lands between the read and the swap, CompareExchange
			// returns that newer list, and the loop combines again so neither handler is lost.
			add { PropertyChangedEventHandler handler = _PropertyChanged; PropertyChangedEventHandler assumed; do { assumed = handler; var newHandler = (PropertyChangedEventHandler)Delegate.Combine( assumed, value ); handler = System.Threading.Interlocked.CompareExchange( ref _PropertyChanged, newHandler, assumed ); } while ( handler != assumed ); }
			// Same retry loop as add, using Delegate.Remove; removing a handler that is not
			// subscribed leaves the list unchanged.
			remove { PropertyChangedEventHandler handler = _PropertyChanged; PropertyChangedEventHandler assumed; do { assumed = handler; var newHandler = (PropertyChangedEventHandler)Delegate.Remove( assumed, value ); handler = System.Threading.Interlocked.CompareExchange( ref _PropertyChanged, newHandler, assumed ); } while ( handler != assumed ); }
		}

		/// <summary>
		/// Raises the property changed event.
		/// </summary>
		/// <param name="name">The name.</param>
		protected void NotifyPropertyChanged( string name )
		{
			// Raised synchronously on the calling thread; the IsError and IsPrinting setters are
			// the callers here.
			if( _PropertyChanged != null )
			{
				_PropertyChanged( this, new PropertyChangedEventArgs( name ) );
			}
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged 
		/// resources.
		/// </summary>
		public void Dispose()
		{
			// Runs the shared path with disposing true and then suppresses finalization; no
			// finalizer is declared in this class.
			this.Dispose( true );
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// Disposes the content control holding this shape.
		/// </summary>
		protected virtual void Dispose( bool disposing )
		{
			// Avoid multiple calls to Dispose.
			if ( this._Disposed == true )
			{
				// Repeat calls stop here, so the content control is disposed at most once.
				return;
			}

			// Mark this object as disposed.
			this._Disposed = true;

			// Get rid of managed resources if the disposing parameter is true.
			if ( disposing == true )
			{
				// Only the content control is released. The decorator stays on the canvas unless
				// Delete has run.
				ContentControl.Dispose();
			}

			// Note that this is not thread safe.
			// Another thread could start disposing the object after the managed resources
			// are disposed, but before the disposed flag is set to true.
			// If thread safety is necessary, it must be implemented by the client.
		}

		#endregion

		#region Possibly Useless Delegate

		/// <summary>
		/// Sets the <c>Left</c> and <c>Top</c> attributes of the <see cref="Decorator"/>
		/// to the specified point.
		/// </summary>
		/// <param name="p">The p.</param>
		private void SetLayout( Point p )
		{
			// Canvas is typed as Panel, but Top and Left are Canvas attached properties, which
			// only a Canvas parent uses for layout.
			System.Windows.Controls.Canvas.SetTop( Decorator, p.Y );
			System.Windows.Controls.Canvas.SetLeft( Decorator, p.X );
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Shape"/>
		/// is visible.
		/// </summary>
		/// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
		public Visibility Visibility
		{
			// This hides the content control inside the decorator; the decorator itself stays on
			// the canvas.
			get { return ContentControl.Visibility; }
			set { ContentControl.Visibility = value; }
		}

		/// <summary>
		/// Gets or sets the Origin point for this shape.
		/// </summary>
		/// <value>The origin.</value>
		public Point Origin { get; private set; }

		#endregion

		#region Abstract Methods

		/// <summary>
		/// Gets a value indicating whether this shape participates in an incremental sequence.
		/// Incremental sequense may include serialized numbering
		/// or iterative changes to data.
		/// </summary>
		/// <value><c>true</c> if this instance is incremental; otherwise, <c>false</c>.</value>
		public virtual bool IsIncremental
		{
			// Default for shapes outside any incremental sequence; override to return true for
			// shapes that advance through Increment.
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is a table element.
		/// In the case of a barcode table, individual elements are not grouped together into a 
		/// "table" of output (like in one big text string), but are treated individually
		/// as a collection of barcodes.
		/// </summary>
		/// <value><c>true</c> if this instance is table element; otherwise, <c>false</c>.</value>
		public virtual bool IsTableElement
		{
			// Default for ordinary shapes; table-aware shapes override this along with
			// SetTableRow.
			get { return false; }
		}

		/// <summary>
		/// Gets the text output for this shape.  For textual shapes this is the actual text
		/// displayed by the shape.  For database connected shapes this field is the <c>Text</c>
		/// property of the bound field.  For proprietary shapes this the textual representation of the
		/// data block.
		/// </summary>
		/// <value>The text.</value>
		public virtual string Text
		{
			// Default text is empty for shapes that produce no textual output.
			get { return string.Empty; }
		}

		/// <summary>
		/// Each concrete shape defines how a maximum length limits its content.
		/// </summary>
		public abstract void SetMaxLength( int max );

		/// <summary>
		/// Returns the limit that the shape's own SetMaxLength applies.
		/// </summary>
		public abstract int GetMaxLength();

		#endregion
	}
}
