/*
 * Backs a dialog for importing a text file. The constructor reads the whole file at Path into
 * RawText, then sets the default import options, which the view edits through the bound
 * properties. Each delimiter flag setter keeps Seperators in step by adding or removing one
 * matching member. Each option setter raises a change notification under its own name. The two
 * commands close the dialog with true for import and false for cancel, and the chosen options stay
 * on this instance afterwards.
 */
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Common.Logging;
using LandeVio.Core;
using LandeVio.UI.Core;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Dialogs.Views;
using LandeVio.UI.Extensions;

namespace App.Printing
{
    internal sealed class ImportTextViewModel : DialogViewModelBase2<ImportTextView>
    {
        #region Constructors and Destructors

        public ImportTextViewModel(string path)
            : base(new ImportTextView())
        {
            // Must be assigned before ReadFile runs, because ReadFile opens the file named by
            // Path.
            Path = path;

            // Runs before the defaults below are set. If the file is missing or unreadable,
            // RawText stays null, but the constructor still finishes and the options still get
            // their starting values.
            this.ReadFile();

            ImportType = ImportType.Delimited;
            Encoding = Encoding.ASCII;
            FirstRow = 1;
            TextQualifier = TextQualifier.None;
            // Goes through the property rather than the field, so Comma is added to Seperators.
            // Setting _useCommaDelimiter directly would leave the flag and Seperators out of step.
            UseCommaDelimiter = true;

            // Neither command uses its parameter. Each lambda just forwards to the private
            // handler.
            CloseCommand = new RelayCommand(param => this.OnCloseCommand());
            CancelCommand = new RelayCommand(param => this.OnCancelCommand());
        }

        #endregion

        #region Static Fields

        /// <summary>
        /// One logger is shared by all instances and named after the type that declares this
        /// initializer, so entries written by ReadFile are tagged with this class.
        /// </summary>
        private static readonly ILog Logger =
            LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        #endregion

        #region Fields

        private string _rawText;

        private int firstRow;

        private ImportType _importType;

        private Encoding _encoding;

        private TextQualifier _textQualifier;

        private bool _useTabDelimiter;

        private bool _useSpaceDelimiter;

        private bool _useCommaDelimiter;

        private bool _useSemicolonDelimiter;

        private bool _useOtherDelimiter;

        private string _otherDelimiter;

        #endregion

        #region Public Properties

        public string Path { get; private set; }

        /// <summary>
        /// Only the five Use...Delimiter setters change this. It raises no change notification of
        /// its own, so a view that needs to track it should watch the flag properties.
        /// </summary>
        public Seperators Seperators { get; private set; }

        /// <summary>
        /// This is a plain auto-property with no change notification, unlike the other options, so
        /// a bound view will not refresh when code assigns it.
        /// </summary>
        public int[] FixedLengthPositions { get; set; }

        public TextQualifier TextQualifier
        {
            get { return this._textQualifier; }
            set
            {
                this._textQualifier = value;
                this.OnPropertyChanged("TextQualifier");
            }
        }

        public string RawText
        {
            get { return _rawText; }
            private set
            {
                _rawText = value;
                OnPropertyChanged("RawText");
            }
        }

        /// <summary>
        /// There is no range check, so zero, negative or past-the-end values are stored as given.
        /// The constructor starts it at 1.
        /// </summary>
        public int FirstRow
        {
            get { return this.firstRow; }
            set
            {
                this.firstRow = value;
                OnPropertyChanged("FirstRow");
            }
        }

        /// <summary>
        /// If the ImportType is Delimited, we Seperators contains the combination 
        /// of seperators used, otherwise the seperator is undefined...
        /// </summary>
        public ImportType ImportType
        {
            get { return this._importType; }
            set
            {
                this._importType = value;
                OnPropertyChanged("ImportType");
            }
        }

        public Encoding Encoding
        {
            get { return this._encoding; }
            set
            {
                this._encoding = value;
                OnPropertyChanged("Encoding");
            }
        }

        /// <summary>
        /// Every delimiter setter follows the same order: store the flag, add or remove the
        /// matching Seperators member, then notify. Setting the same value twice calls Add or
        /// Remove twice, so repeats depend on how those handle a member already present or absent.
        /// </summary>
        public bool UseTabDelimiter
        {
            get { return this._useTabDelimiter; }
            set
            {
                _useTabDelimiter = value;
                if (value)
                {
                    Seperators = Seperators.Add(Seperators.Tab);
                }
                else
                {
                    Seperators = Seperators.Remove(Seperators.Tab);
                }

                OnPropertyChanged("UseTabDelimiter");
            }
        }

        public bool UseSpaceDelimiter
        {
            get { return _useSpaceDelimiter; }
            set
            {
                _useSpaceDelimiter = value;
                if (value)
                {
                    Seperators = Seperators.Add(Seperators.Space);
                }
                else
                {
                    Seperators = Seperators.Remove(Seperators.Space);
                }

                OnPropertyChanged("UseSpaceDelimiter");
            }
        }

        public bool UseCommaDelimiter
        {
            get { return _useCommaDelimiter; }
            set
            {
                _useCommaDelimiter = value;
                if (value)
                {
                    Seperators = Seperators.Add(Seperators.Comma);
                }
                else
                {
                    Seperators = Seperators.Remove(Seperators.Comma);
                }

                OnPropertyChanged("UseCommaDelimiter");
            }
        }

        public bool UseSemicolonDelimiter
        {
            get { return _useSemicolonDelimiter; }
            set
            {
                _useSemicolonDelimiter = value;
                if (value)
                {
                    Seperators = Seperators.Add(Seperators.SemiColon);
                }
                else
                {
                    Seperators = Seperators.Remove(Seperators.SemiColon);
                }

                OnPropertyChanged("UseSemicolonDelimiter");
            }
        }

        /// <summary>
        /// This only marks Other in Seperators. The delimiter text itself lives in OtherDelimiter
        /// and is not checked, so it may be empty or longer than one character while this flag is
        /// on.
        /// </summary>
        public bool UseOtherDelimiter
        {
            get { return _useOtherDelimiter; }
            set
            {
                _useOtherDelimiter = value;
                if (value)
                {
                    Seperators = Seperators.Add(Seperators.Other);
                }
                else
                {
                    Seperators = Seperators.Remove(Seperators.Other);
                }

                OnPropertyChanged("UseOtherDelimiter");
            }
        }

        public string OtherDelimiter
        {
            get { return _otherDelimiter; }
            set
            {
                _otherDelimiter = value;
                OnPropertyChanged("OtherDelimiter");
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the Command bound to the Import option of this dialog
        /// </summary>
        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// Gets the Command bound to the Cancel option of this dialog
        /// </summary>
        public ICommand CancelCommand { get; private set; }

        #endregion

        #region Other Methods

        /// <summary>
        /// Reads the file from path.
        /// </summary>
        private void ReadFile()
        {
            // A missing path is skipped quietly, so only IOException or UnauthorizedAccessException
            // from opening or reading reaches the user.
            if (File.Exists(Path))
            {
                // File.OpenText always decodes as UTF-8 and never consults the Encoding property,
                // which is only given its value after this method returns.
                try
                {
                    using (StreamReader streamReader = File.OpenText(Path))
                    {
                        // The whole file is loaded into memory at once, with no size limit.
                        RawText = streamReader.ReadToEnd();
                    }
                }
                catch (System.Exception exception) when (exception is IOException || exception is System.UnauthorizedAccessException)
                {
                    // With the lambda form, the text is formatted only when Warn is enabled. The
                    // log receives the exception message, while the user sees only the resource
                    // text.
                    Logger.Warn(m => m(Strings.General.FileOpenError, exception.Message));
                    Message = LandeVio.UI.Core.Resources.Strings.General.FileOpenError;
                    this.Trigger = true;
                }
            }
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// The on import command.
        /// </summary>
        private void OnCloseCommand()
        {
            // true reports the Import choice. Nothing is validated here, so RawText may still be
            // null if the read failed.
            this.CloseWithResult(true);
        }

        /// <summary>
        /// The on cancel command.
        /// </summary>
        private void OnCancelCommand()
        {
            // false reports Cancel. No option is reset, so anything edited before cancelling
            // remains on the instance.
            this.CloseWithResult(false);
        }

        #endregion
    }
}
