using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using QuaneniaSoftware.Windows.Controls.Docking;
using LandeVio.Core;
using LandeVio.Core.ElteTix;
using LandeVio.UI.Dialogs;
using LandeVio.UI.Events;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Printing;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    /// <summary>
    /// View model of an embossing design document: its tag, its file (.etx) and closing/printing.
    /// Tags are read from ElteTixTags.xml beside the program (a serialized list of ElteTixTag).
    /// </summary>
    public sealed class ElteTixDesignerViewModel : DockingWindowViewModelBase<ElteTixDesignerView>, IMBossDesignerViewModel
    {
        private const string FileExtension = ".etx";
        private const string FileHeader = "ElteTixDesign";
        private const int FileVersion = 1;
        private const string TagFileName = "ElteTixTags.xml";

        private static int instanceCount = 1;

        // Field initializers run before the base constructor gives the view its data context, so
        // the view's first reads of Title and AvailableTags see the number and the tags.
        private readonly int instanceNumber = instanceCount++;
        private string fileName = string.Empty;
        private ElteTixTag selectedTag;
        private bool isPrinting;

        public ElteTixDesignerViewModel(IUnityContainer container, IDockSiteViewModel dockSiteViewModel)
            : base(container, new ElteTixDesignerView(container, dockSiteViewModel.View))
        {
            SelectedTag = AvailableTags.FirstOrDefault();

            View.DockSite.WindowClosing += OnWindowClosing;
            View.DockSite.WindowClosed += OnWindowClosed;
        }

        protected override string ViewName
        {
            get { return "ElteTix" + instanceNumber; }
        }

        public string FileName
        {
            get { return fileName; }
            set
            {
                fileName = value;
                OnPropertyChanged("FileName");
                OnPropertyChanged("Title");
            }
        }

        public string Title
        {
            get { return string.IsNullOrEmpty(FileName) ? ViewName : Path.GetFileName(FileName); }
        }

        public ObservableCollection<ElteTixTag> AvailableTags { get; } = new ObservableCollection<ElteTixTag>(LoadTags());

        public ElteTixTag SelectedTag
        {
            get { return selectedTag; }
            set
            {
                selectedTag = value;
                OnPropertyChanged("SelectedTag");
            }
        }

        public bool IsPrinting
        {
            get { return isPrinting; }
            set
            {
                isPrinting = value;
                OnPropertyChanged("IsPrinting");
            }
        }

        public SaveCloseCancel AskUserCanCloseDirtyView()
        {
            var result = MessageBox.Show(Strings.General.ConfirmCloseDirtyDesignerViewMessage, Strings.General.ApplicationName,
                MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);
            switch (result)
            {
                case MessageBoxResult.Yes:
                    return SaveCloseCancel.Save;
                case MessageBoxResult.No:
                    return SaveCloseCancel.Close;
                default:
                    return SaveCloseCancel.Cancel;
            }
        }

        public void Save()
        {
            if (string.IsNullOrEmpty(FileName))
            {
                SaveAs();
                return;
            }

            SaveFile(FileName);
        }

        public void SaveAs()
        {
            var dialogService = Container.Resolve<IFileDialogService>();
            var path = dialogService.SaveFileDialog(Path.GetFileName(FileName), FileExtension, Strings.General.ElteTixDesignFilter + "|*" + FileExtension);
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            SaveFile(Path.ChangeExtension(path, FileExtension));
        }

        /// <summary>
        /// File layout: header, version, tag name, then the lines (ElteTixDesignerView).
        /// </summary>
        private void SaveFile(string path)
        {
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(FileHeader);
                writer.Write(FileVersion);
                writer.Write(SelectedTag != null ? SelectedTag.Name ?? string.Empty : string.Empty);
                View.SerializeToStream(writer);
            }

            Container.Resolve<IApplicationServices>().AddFileToMruList(path);
            FileName = path;
            View.IsDirty = false;
            IsDirty = false;
        }

        public bool LoadElteTixDesignFile(string path)
        {
            try
            {
                using (var reader = new BinaryReader(File.OpenRead(path)))
                {
                    if (reader.ReadString() != FileHeader || reader.ReadInt32() > FileVersion)
                    {
                        return false;
                    }

                    var tagName = reader.ReadString();
                    SelectedTag = AvailableTags.FirstOrDefault(t => t.Name == tagName) ?? SelectedTag;
                    View.DeserializeFromStream(reader);
                }
            }
            catch (IOException)
            {
                return false;
            }
            catch (InvalidDataException)
            {
                return false;
            }

            FileName = path;
            View.IsDirty = false;
            return true;
        }

        public void Print()
        {
            Container.Resolve<RibbonViewModel>().PrintCommand.Execute(PrintOperation.Print);
        }

        private static ElteTixTag[] LoadTags()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, TagFileName);
            if (!File.Exists(path))
            {
                return new ElteTixTag[0];
            }

            using (var stream = File.OpenRead(path))
            {
                return (ElteTixTag[])new XmlSerializer(typeof(ElteTixTag[])).Deserialize(stream);
            }
        }

        private void OnWindowClosing(object sender, DockingWindowEventArgs e)
        {
            if (!ReferenceEquals(View, e.Window))
            {
                return;
            }

            if (IsPrinting)
            {
                MessageBox.Show(Strings.General.UnableToCloseWhilePrintingMessage, Strings.General.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                e.Cancel = true;
                return;
            }

            if (View.IsDirty && !IsReadOnly)
            {
                switch (AskUserCanCloseDirtyView())
                {
                    case SaveCloseCancel.Save:
                        Save();
                        // A cancelled Save As leaves the design unsaved: the window stays open.
                        e.Cancel = View.IsDirty;
                        break;
                    case SaveCloseCancel.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        private void OnWindowClosed(object sender, DockingWindowEventArgs e)
        {
            if (ReferenceEquals(View, e.Window))
            {
                Container.Resolve<IEventAggregator>().GetEvent<ElteTixDesignerViewClosedEvent>().Publish(View);
            }
        }

        protected override void OnDispose()
        {
            View.DockSite.WindowClosing -= OnWindowClosing;
            View.DockSite.WindowClosed -= OnWindowClosed;
            base.OnDispose();
        }
    }
}
