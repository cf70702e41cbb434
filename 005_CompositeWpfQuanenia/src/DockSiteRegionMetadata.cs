using System.Windows;
using QuaneniaSoftware.Windows.Controls.Docking;


namespace Composite.Wpf.Quanenia
{
    /// <summary>
    /// Where the DockSiteRegionAdapter docks a wrapped view's tool window; each value maps to the
    /// docking Direction of the same name.
    /// </summary>
    public enum DockSiteRegionDock
    {
        Left,
        Right,
        Top,
        Bottom,
        Content
    }


    /// <summary>
    /// How a view that is not itself a DockingWindow is wrapped when it is added to a DockSite
    /// region: the window kind, its title and what the user may do with it.
    /// </summary>
    public interface IDockSiteRegionMetadata
    {
        string Title { get; }
        bool CanClose { get; }
        bool CanDrag { get; }
        bool CanAttach { get; }
        bool CanDockLeft { get; }
        bool CanDockRight { get; }
        bool CanDockTop { get; }
        bool CanDockBottom { get; }
        bool CanRaft { get; }
        bool CanAutoHide { get; }
        bool CanBecomeDocument { get; }
        bool IsToolWindow { get; }
        DockSiteRegionDock DefaultDock { get; }
    }


    /// <summary>
    /// Region metadata as dependency properties, so the adapter can bind the window to them; a view
    /// carries it through the attached DockSiteRegionMetadata property or by implementing the
    /// interface itself.
    /// </summary>
    public class DockSiteRegionMetadata : DependencyObject, IDockSiteRegionMetadata
    {
        public static readonly DependencyProperty DockSiteRegionMetadataProperty = DependencyProperty.RegisterAttached(
            "DockSiteRegionMetadata", typeof(IDockSiteRegionMetadata), typeof(DockSiteRegionMetadata), new PropertyMetadata(null));

        public static readonly DependencyProperty TitleProperty = Register("Title", typeof(string), null);
        public static readonly DependencyProperty CanCloseProperty = Register("CanClose", typeof(bool), true);
        public static readonly DependencyProperty CanDragProperty = Register("CanDrag", typeof(bool), true);
        public static readonly DependencyProperty CanAttachProperty = Register("CanAttach", typeof(bool), true);
        public static readonly DependencyProperty CanDockLeftProperty = Register("CanDockLeft", typeof(bool), true);
        public static readonly DependencyProperty CanDockRightProperty = Register("CanDockRight", typeof(bool), true);
        public static readonly DependencyProperty CanDockTopProperty = Register("CanDockTop", typeof(bool), true);
        public static readonly DependencyProperty CanDockBottomProperty = Register("CanDockBottom", typeof(bool), true);
        public static readonly DependencyProperty CanRaftProperty = Register("CanRaft", typeof(bool), true);
        public static readonly DependencyProperty CanAutoHideProperty = Register("CanAutoHide", typeof(bool), true);
        public static readonly DependencyProperty CanBecomeDocumentProperty = Register("CanBecomeDocument", typeof(bool), true);
        public static readonly DependencyProperty IsToolWindowProperty = Register("IsToolWindow", typeof(bool), false);
        public static readonly DependencyProperty DefaultDockProperty = Register("DefaultDock", typeof(DockSiteRegionDock), DockSiteRegionDock.Left);


        private static DependencyProperty Register(string name, System.Type type, object defaultValue)
        {
            return DependencyProperty.Register(name, type, typeof(DockSiteRegionMetadata), new PropertyMetadata(defaultValue));
        }


        public static IDockSiteRegionMetadata GetDockSiteRegionMetadata(DependencyObject d)
        {
            return (IDockSiteRegionMetadata) d.GetValue(DockSiteRegionMetadataProperty);
        }


        public string Title { get { return (string) GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }
        public bool CanClose { get { return (bool) GetValue(CanCloseProperty); } set { SetValue(CanCloseProperty, value); } }
        public bool CanDrag { get { return (bool) GetValue(CanDragProperty); } set { SetValue(CanDragProperty, value); } }
        public bool CanAttach { get { return (bool) GetValue(CanAttachProperty); } set { SetValue(CanAttachProperty, value); } }
        public bool CanDockLeft { get { return (bool) GetValue(CanDockLeftProperty); } set { SetValue(CanDockLeftProperty, value); } }
        public bool CanDockRight { get { return (bool) GetValue(CanDockRightProperty); } set { SetValue(CanDockRightProperty, value); } }
        public bool CanDockTop { get { return (bool) GetValue(CanDockTopProperty); } set { SetValue(CanDockTopProperty, value); } }
        public bool CanDockBottom { get { return (bool) GetValue(CanDockBottomProperty); } set { SetValue(CanDockBottomProperty, value); } }
        public bool CanRaft { get { return (bool) GetValue(CanRaftProperty); } set { SetValue(CanRaftProperty, value); } }
        public bool CanAutoHide { get { return (bool) GetValue(CanAutoHideProperty); } set { SetValue(CanAutoHideProperty, value); } }
        public bool CanBecomeDocument { get { return (bool) GetValue(CanBecomeDocumentProperty); } set { SetValue(CanBecomeDocumentProperty, value); } }
        public bool IsToolWindow { get { return (bool) GetValue(IsToolWindowProperty); } set { SetValue(IsToolWindowProperty, value); } }
        public DockSiteRegionDock DefaultDock { get { return (DockSiteRegionDock) GetValue(DefaultDockProperty); } set { SetValue(DefaultDockProperty, value); } }
    }
}
