/*
 * View model of one label design window. It holds the file name and title, dirty and printing
 * flags, grid, guide lines and scale, and the LabelTemplate being edited. It saves and loads DSNX
 * or legacy XML files, attaches a data table and prints. It also raises events for cursor
 * position, selected element size and the selected elements.
 */
using System;
using System.ComponentModel;
using System.Windows;
using QuaneniaSoftware.Text;
using LandeVio.Core;
using LandeVio.Core.Label;
using LandeVio.UI.Designer;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Printing;
using System.Windows.Input;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    public interface IDesignerViewModel : IDockingWindowViewModel, IViewModel, INotifyPropertyChanged, IDisposable
    {
        bool IsDirty { get; set; }

        bool IsSnapToGrid { get; }

        string FileName { get; set; }
        string ToolTip { get; }

        bool ShowGrid { get; }

        bool ShowGuideLines { get; set; }

        double GridSize { get; set; }

        LabelTemplate LabelTemplate { get; set; }

        double Scale { get; set; }

        /// <summary>
        /// The flag and the three commands back a prompt about closing unsaved work.
        /// AskUserCanCloseDirtyView returns the answer as a SaveCloseCancel value.
        /// </summary>
        bool ConfirmCanCloseDirtyView { get; set; }
        ICommand ConfirmCloseDirtyViewCommand { get; }
        ICommand CancelCloseDirtyViewCommand { get; }
        ICommand SaveDirtyViewCommand { get; }

        string Title { get; }

        bool IsDesignProtected { get;  }

        bool IsPrinting { get; set; }

        bool IsXmt { get; set; }

        DesignerView View { get; }

        void SetCurrentLabelTemplate();

        /// <summary>
        /// A separate way to mark the view dirty besides the IsDirty setter.
        /// </summary>
        void SetDirtyFlag();

        SaveCloseCancel AskUserCanCloseDirtyView();

        void RaiseCursorPositionChangedEvent(Point p);

        void RaiseSelectedElementSizeChangedEvent(Size s);

        void RaiseSelectedElementsChanged(DesignerElementCollection elements);

        void Save();
        void SaveAs();
        bool LoadFromDsnxFile(string filename, bool ignoreAttachedTable);
        /// <summary>
        /// Omits ignoreAttachedTable; both overloads report success as a bool.
        /// </summary>
        bool LoadFromDsnxFile(string filename);
        bool LoadFromLegacyXmlFile(string path);

        void AutoHide();
        void AttachTable(string path); 
        void DetachTable();
        bool NotifyError(string message);
        void Print();
        void PrintPreview();
        /// <summary>
        /// Unlike the parameterless Print and PrintPreview, this takes an operation, a printer name
        /// and an automation context.
        /// </summary>
        void RequestPrint(PrintOperation operation, string printer, PrintAutomationContext context);
    }
}
