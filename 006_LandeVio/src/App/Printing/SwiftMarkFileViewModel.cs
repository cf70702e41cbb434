using System.IO;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using LandeVio.Core;
using LandeVio.UI;
using LandeVio.UI.Core;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Dialogs.Views;

namespace App.Printing
{
    internal sealed class SwiftMarkFileViewModel : DialogViewModelBase2<SwiftMarkFileDialogView>
    {
        #region Fields

        private readonly IUnityContainer container;

        private string _fileName;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SwiftMarkFileViewModel"/> class.
        /// </summary>
        public SwiftMarkFileViewModel(IUnityContainer container)
            : base(new SwiftMarkFileDialogView())
        {
            this.container = container;
            CloseCommand = new RelayCommand(param => this.OnCloseCommand());
            CancelCommand = new RelayCommand(param => this.OnCancelCommand());
        }

        /// <summary>
        /// Gets the Command bound to the Import option of this dialog
        /// </summary>
        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// Gets the Command bound to the Cancel option of this dialog
        /// </summary>
        public ICommand CancelCommand { get; private set; }


        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        /// <value>The file name</value>
        public string FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
                OnPropertyChanged("FileName");
            }
        }

        private void OnCloseCommand()
        {
            // An empty name is accepted and closes the dialog, so the caller must treat empty as
            // no file.
            if (string.IsNullOrEmpty(FileName))
            {
                CloseWithResult(true);
                return;
            }
            // The lengths come from the last path segment, so a folder part of any length is
            // allowed.
            // A name with characters no path may hold is refused like a too long one; the path
            // methods below throw on them.
            bool isIllegal = FileName.IndexOfAny(Path.GetInvalidPathChars()) >= 0;
            string filenameWithoutExtension = isIllegal ? string.Empty : Path.GetFileNameWithoutExtension(FileName);
            string extention = isIllegal ? string.Empty : Path.GetExtension(FileName);

            if (filenameWithoutExtension == null)
            {
                CloseWithResult(true);
                return;
            }

            // The base name may be up to 8 characters; "ABCDEFGHI.txt" is rejected.
            if (filenameWithoutExtension.Length > 8)
                isIllegal = true;
            else
            {
                // The extension includes its dot, so ".txt" (length 4) passes and ".text" (length
                // 5) is rejected.
                if (extention != null && extention.Length > 4)
                    isIllegal = true;
            }
            if (isIllegal)
            {
                IApplicationServices applicationServices = container.Resolve<IApplicationServices>();
                // The dialog stays open after this warning and the result is never used, so the
                // user has to edit the name.
                bool result = applicationServices.ShowMessageBox(
                    Strings.General.SwiftMarkFileErrorMessage,
                    MessageBoxButton.OK);
                return;
            }
         
            CloseWithResult(true);
        }

        private void OnCancelCommand()
        {
            // The name is cleared on cancel, so callers that read FileName afterwards get an empty
            // string.
            this.FileName=string.Empty;
            CloseWithResult(false);
        }
    }
}
