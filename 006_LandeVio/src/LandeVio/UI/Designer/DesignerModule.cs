/*
 * Sets up the designer module once its Unity container is injected, when the module is
 * initialised. Initialize registers the designer services and loads the designer style dictionary.
 * It then maps each drawing mode, keyed by the mode's name, to a shape type and a properties type,
 * so one string selects both. Last, it creates the table data factory singleton and asks the
 * application services to register their default pre-made template label.
 */
using System;
using System.Windows;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;

using App.Printing;
using LandeVio.UI.Designer.Containers;
using LandeVio.UI.Designer.Composites;
using LandeVio.UI.Designer.Properties;
using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Table;

namespace LandeVio.UI.Designer
{
    public sealed class DesignerModule : IModule
    {
        #region Private Fields

        /// <summary>
        /// The shared container; every registration in this class is written into it, so other code
        /// that resolves from it sees them.
        /// </summary>
        private readonly IUnityContainer _container;
        #endregion

        #region Constructors

        public DesignerModule(IUnityContainer container)
        {
            _container = container;
        }

        #endregion

        #region IModule Members

        /// <summary>
        /// Types registered without a lifetime manager get Unity's default transient lifetime, so
        /// each Resolve builds a new instance.
        /// </summary>
        public void Initialize()
        {
            _container.RegisterType<IDesignerContext, DesignerContext>();
            _container.RegisterType<IDefaultFormattingContext, DefaultFormattingContext>();

            // Register the input manager implementation.
            _container.RegisterType<IDesignerInputManager, DesignerInputManager>();

            // Runs before the shape registrations: if the style dictionary cannot be loaded, the
            // exception leaves Initialize here and nothing after this call is registered.
            RegisterStyles();

            // The key is the enum member's name, for example DrawingModes.RectangleObject becomes
            // "RectangleObject". Resolving ISimpleShape with that name yields the matching shape
            // class.
            _container.RegisterType<ISimpleShape, SimpleRubberband>(DrawingModes.None.ToString());
            _container.RegisterType<ISimpleShape, TextConstantShape>(DrawingModes.TextConstantObject.ToString());
            
            _container.RegisterType<ISimpleShape, TextTableShape>(DrawingModes.TextTableObject.ToString());
            _container.RegisterType<ISimpleShape, TextDateShape>(DrawingModes.TextDateObject.ToString());
            _container.RegisterType<ISimpleShape, TextIncrementalShape>(DrawingModes.TextIncrementalObject.ToString());
            _container.RegisterType<ISimpleShape, RfidConstantShape>(DrawingModes.RfidConstantObject.ToString());

            _container.RegisterType<ISimpleShape, RfidTableShape>(DrawingModes.RfidTableObject.ToString());
            _container.RegisterType<ISimpleShape, RfidDateShape>(DrawingModes.RfidDateObject.ToString());
            _container.RegisterType<ISimpleShape, RfidIncrementalShape>(DrawingModes.RfidIncrementalObject.ToString());
            _container.RegisterType<ISimpleShape, BarcodeConstantShape>(DrawingModes.BarcodeConstantObject.ToString());
            _container.RegisterType<ISimpleShape, BarcodeTableShape>(DrawingModes.BarcodeTableObject.ToString());
            _container.RegisterType<ISimpleShape, BarcodeIncrementalShape>(DrawingModes.BarcodeIncrementalObject.ToString());

            _container.RegisterType<ISimpleShape, BarcodeDateShape>(DrawingModes.BarcodeDateObject.ToString());
            _container.RegisterType<ISimpleShape, ImageFileShape>(DrawingModes.ImageFileObject.ToString());
            _container.RegisterType<ISimpleShape, ImageTableShape>(DrawingModes.ImageTableObject.ToString());
            _container.RegisterType<ISimpleShape, SimpleLine>(DrawingModes.LineObject.ToString());
            _container.RegisterType<ISimpleShape, SimplePath>(DrawingModes.PathObject.ToString());
            _container.RegisterType<ISimpleShape, SimpleRectangle>(DrawingModes.RectangleObject.ToString());

            _container.RegisterType<ISimpleShape, SimpleEllipse>(DrawingModes.EllipseObject.ToString());
            _container.RegisterType<ISimpleShape, SimpleTriangle>(DrawingModes.TriangleObject.ToString());
            _container.RegisterType<ISimpleShape, Solid3DTextConstant>(DrawingModes.WordArtTextObject.ToString());
            _container.RegisterType<ISimpleShape, TextOnAPathConstantShape>(DrawingModes.TextOnAPathConstantObject.ToString());
            _container.RegisterType<ISimpleShape, GroupShape>(DrawingModes.GroupObject.ToString());

            // Properties
            _container.RegisterType<ShapeBasicProperties, BarcodeConstantProperties>(DrawingModes.BarcodeConstantObject.ToString());
            _container.RegisterType<ShapeBasicProperties, TableBarcodeProperties>(DrawingModes.BarcodeTableObject.ToString());
            _container.RegisterType<ShapeBasicProperties, BarcodeIncrementalProperties>(DrawingModes.BarcodeIncrementalObject.ToString());
            _container.RegisterType<ShapeBasicProperties, BarcodeDateProperties>(DrawingModes.BarcodeDateObject.ToString());
            _container.RegisterType<ShapeBasicProperties, TextConstantProperties>(DrawingModes.TextConstantObject.ToString());
            _container.RegisterType<ShapeBasicProperties, TextTableProperties>(DrawingModes.TextTableObject.ToString());

            _container.RegisterType<ShapeBasicProperties, TextDateProperties>(DrawingModes.TextDateObject.ToString());
            _container.RegisterType<ShapeBasicProperties, TextIncrementalProperties>(DrawingModes.TextIncrementalObject.ToString());
            _container.RegisterType<ShapeBasicProperties, RfidConstantProperties>(DrawingModes.RfidConstantObject.ToString());
            _container.RegisterType<ShapeBasicProperties, RfidTableProperties>(DrawingModes.RfidTableObject.ToString());
            _container.RegisterType<ShapeBasicProperties, RfidDateProperties>(DrawingModes.RfidDateObject.ToString());
            _container.RegisterType<ShapeBasicProperties, RfidIncrementalProperties>(DrawingModes.RfidIncrementalObject.ToString());

            _container.RegisterType<ShapeBasicProperties, ImageFileProperties>(DrawingModes.ImageFileObject.ToString());
            _container.RegisterType<ShapeBasicProperties, ImageTableProperties>(DrawingModes.ImageTableObject.ToString());
            _container.RegisterType<ShapeBasicProperties, LineProperties>(DrawingModes.LineObject.ToString());
            // Paths share LineProperties with lines, so both use the same properties type.
            _container.RegisterType<ShapeBasicProperties, LineProperties>(DrawingModes.PathObject.ToString());
            _container.RegisterType<ShapeBasicProperties, RectangleProperties>(DrawingModes.RectangleObject.ToString());
            // Ellipses and triangles get the base rectangle properties type rather than
            // RectangleProperties. None and GroupObject get no properties registration at all.
            _container.RegisterType<ShapeBasicProperties, RectanglePropertiesBase>(DrawingModes.EllipseObject.ToString());

            _container.RegisterType<ShapeBasicProperties, RectanglePropertiesBase>(DrawingModes.TriangleObject.ToString());
            _container.RegisterType<ShapeBasicProperties, WordArtTextProperties>(DrawingModes.WordArtTextObject.ToString());
            _container.RegisterType<ShapeBasicProperties, TextOnAPathConstantProperties>(DrawingModes.TextOnAPathConstantObject.ToString());

            // Register ITableDataFactory as a singleton type 
            _container.RegisterType<ITableDataFactory, TableDataFactory>(new ContainerControlledLifetimeManager());
            
            // Resolving here builds the singleton now; later resolves of ITableDataFactory return
            // this same instance.
            ITableDataFactory tableDataFactory = _container.Resolve<ITableDataFactory>();

            // IApplicationServices is not registered in this method, so it must already be in the
            // container before Initialize runs, or this resolve fails.
            IApplicationServices appSvc = _container.Resolve<IApplicationServices>();
            appSvc.RegisterDefaultPreMadeTemplateLabel();
        }
        #endregion

        /// <summary>
        /// Each element's host style is registered under its drawing mode's name (DesignerElement
        /// resolves it so); the dictionary also joins the application's resources, where the
        /// shapes and chrome controls look up their text box and default styles.
        /// </summary>
        private void RegisterStyles()
        {
            // Setting Source loads the XAML at once, so a bad resource path throws here.
            var styles = new ResourceDictionary
            {
                Source = new Uri("/LandeVio;component/src/LandeVio/UI/Designer/Themes/DesignerStyles.xaml", UriKind.Relative)
            };

            // Outside a running WPF application (Current is null) the merge is skipped, but the
            // loop below still registers the styles in the container.
            if (Application.Current != null)
            {
                Application.Current.Resources.MergedDictionaries.Add(styles);
            }

            // Walks every DrawingModes member. A mode with no style under its name in the
            // dictionary is silently skipped.
            foreach (DrawingModes mode in Enum.GetValues(typeof(DrawingModes)))
            {
                // The dictionary indexer gives null for a missing key, and "as" gives null for an
                // entry that is not a Style, so both cases fall through the check below.
                var style = styles[mode.ToString()] as Style;
                if (style != null)
                {
                    // A named instance registration, so resolving Style with the mode name returns
                    // this one dictionary object each time rather than a new copy.
                    _container.RegisterInstance(mode.ToString(), style);
                }
            }
        }
    }
}
