/*
 * Holds the backing state of the main ribbon's view model: one command slot per ribbon action,
 * plus the settings those actions read or change. These cover the fill-sequence options, the
 * current text formatting, print and print-preview state, licensing, the update checker, and the
 * page and zoom lists. No field has an initializer except the constant, so every value starts at
 * its type's default until something assigns it.
 */
using LandeVio.UI.Designer;
using LandeVio.UI.Modules.Core.Views;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows;
using System.Windows.Media;
using LandeVio.UI.ElteTix;
using LandeVio.UI.Printing;
using LandeVio.UI.Table;
using AppLimit.NetSparkle;

namespace LandeVio.UI.Modules.Core.ViewModels {
    /// <summary>
    /// Provides logic for the main ribbon.
    /// </summary>
    public sealed partial class RibbonViewModel : ViewModelBase<RibbonView> {
        #region Fields

        /// <summary>
        /// As a const, this value is compiled into every place that reads it, so changing it takes
        /// a rebuild rather than a runtime setting.
        /// </summary>
        private const bool IsRibbonAvailable = true;

        /// <summary>
        /// Null until assigned, so any code that reaches table features first must handle the case
        /// where no evaluator exists yet.
        /// </summary>
        private TableViewEvaluator tableViewEvaluator;

        /// <summary>
        /// Starts false; as a plain bool it only records whether a dialog is open and does nothing
        /// to block a second one by itself.
        /// </summary>
        private bool isDialogOpen;

        /// <summary>
        /// The NetSparkle updater instance; it stays null until created, so anything that uses it
        /// for update checks must create or test it first.
        /// </summary>
        private Sparkle updater;

        /// <summary>
        /// An int rather than a bool; it starts at 0.
        /// </summary>
        private int updateCheckRunning;

        /// <summary>
        /// Readonly, so these two references can only be set during construction and stay fixed for
        /// the object's lifetime.
        /// </summary>
        private readonly IApplicationServices applicationServices;
        private readonly DockSiteView dockSite;

        /// <summary>
        /// Defaults to false, so the object counts as unlicensed until something sets this.
        /// </summary>
        private bool isLicensed;

        private DesignerViewEvaluator designerViewEvaluator;

        private ElteTixDesignerViewEvaluator elteTixDesignerViewEvaluator;

        /// <summary>
        /// Starts false, like the dialog flag above.
        /// </summary>
        private bool isPrintPreviewOpen;

        /// <summary>
        /// Null until a printer is created, so print-related code must not assume one exists.
        /// </summary>
        private LandeVioPrinter printer;

        /// <summary>
        /// Each ICommand field starts out null until it is assigned; the view reads the commands
        /// again once the constructor is done.
        /// </summary>
        private ICommand printCommand;
        private ICommand printPreviewCommand;
        private ICommand printLaterCommand;
        private ICommand printerPropertiesCommand;
        private ICommand printElteTixCommand;
        private ICommand openAutomationViewCommand;
        /// <summary>
        /// The fill-sequence settings start as null strings, 0 and false, so an unset start or stop
        /// arrives as null rather than empty text.
        /// </summary>
        private string fillPrefix;
        private string fillSuffix;
        private int fillType;
        /// <summary>
        /// Start and stop are kept as text, not numbers, so whatever was entered is stored
        /// unchanged.
        /// </summary>
        private string fillStart;
        private string fillStop;
        private bool isReverseOrder;
        private bool isLeadingZeros;
        private ICommand openSequenceDialogCommand;
        private ICommand fillPrefixCommand;
        private ICommand fillSuffixCommand;
        private ICommand fillTypeCommand;
        private ICommand fillStartCommand;
        private ICommand fillStopCommand;
        private ICommand toggleReverseOrderCommand;
        private ICommand toggleLeadingZerosCommand;
        private ICommand fillSequenceCommand;
        private ICommand insertColumnCommand;
        private ICommand insertRowCommand;
        private ICommand deleteColumnCommand;
        private ICommand deleteRowCommand;
        private ICommand attachLabelCommand;
        private ICommand detachLabelCommand;
        private ICommand setTextColumnCommand;
        private ICommand setImageColumnCommand;
        private ICommand setTemplateColumnCommand;
        private ICommand setRfidColumnCommand;
        private ICommand setCountColumnCommand;
        private ICommand setCutColumnCommand;
        private ICommand importToolCommand;
        private ICommand importTextCommand;
        private ICommand lockTableCommand;
        private ICommand unlockTableCommand;
        /// <summary>
        /// The default Visibility value is Visible, so both the lock and unlock commands start out
        /// visible until one of these is set.
        /// </summary>
        private Visibility lockTableCommandVisibility;
        private Visibility unlockTableCommandVisibility;
        private ICommand tablePopupButtonUpdateCommand;
        private ICommand labelGuideCommand;
        private ICommand convertLabelsDatabaseCommand;
        private ICommand showMacrosCommand;
        private ICommand checkForUpdatesCommand;
        private ICommand enterLicenseKeyStore;
        private ICommand networkSettingsCommand;
        private ICommand fileOpenFileCommand;
        private ICommand fileSaveCommand;
        private ICommand fileSaveAsCommand;
        private ICommand fileOpenOdbcCommand;
        private ICommand fileNewLabelDesignCommand;
        private ICommand fileNewDoubleSidedDesignCommand;
        private ICommand fileNewDataTableCommand;
        private ICommand fileNewElteTixDesignCommand;
        private ICommand fileExitCommand;
        private ICommand applicationOptionsCommand;
        private ICommand notImplementedCommand;
        /// <summary>
        /// Current formatting state: the font family and the three brushes start null and the size
        /// starts at 0.0. Anything reading them before they are first set gets no usable font or
        /// colour.
        /// </summary>
        private FontFamily fontFamily;
        private double fontSize;
        private Brush fontColor;
        private Brush borderBrush;
        private Brush backgroundBrush;
        /// <summary>
        /// The four style flags start false, which reads as plain text.
        /// </summary>
        private bool bold;
        private bool italic;
        private bool underline;
        private bool strikethrough;
        private ICommand alignTextLeftCommand;
        private ICommand alignTextCenterCommand;
        private ICommand alignTextRightCommand;
        private ICommand toggleBoldCommand;
        private ICommand toggleItalicCommand;
        private ICommand toggleUnderlineCommand;
        private ICommand toggleStrikethroughCommand;
        private ICommand insertConstantTextCommand;
        private ICommand insertTableTextCommand;
        private ICommand insertIncrementalTextCommand;
        private ICommand insertDateTextCommand;
        private ICommand insertConstantRfidCommand;
        private ICommand insertTableRfidCommand;
        private ICommand insertIncrementalRfidCommand;
        private ICommand insertDateRfidCommand;
        private ICommand insertConstantBarcodeCommand;
        private ICommand insertTableBarcodeCommand;
        private ICommand insertIncrementalBarcodeCommand;
        private ICommand insertDateBarcodeCommand;
        private ICommand insertImageFileCommand;
        private ICommand insertImageTableCommand;
        private ICommand insertLineCommand;
        private ICommand insertPathCommand;
        private ICommand insertRectangleCommand;
        private ICommand insertEllipseCommand;
        private ICommand insertTriangleCommand;
        private ICommand insertWordArtCommand;
        private ICommand insertTextOnAPathCommand;
        private ICommand formatFontFamilyCommand;
        private ICommand formatFontSizeCommand;
        private ICommand formatFontColorCommand;
        private ICommand formatLineColorCommand;
        private ICommand formatFillColorCommand;
        private ICommand formatElementCommand;
        private ICommand scaleTransformElementCommand;
        private ICommand rotateElementCommand;
        private ICommand autoAlignElementCommand;
        private ICommand moreColorCommand;
        private ICommand growFontSizeCommand;
        private ICommand shrinkFontSizeCommand;
        private ICommand duplicateElementCommand;
        private ICommand groupElementCommand;
        private ICommand ungroupElementCommand;
        private ICommand homePopupButtonUpdateCommand;
        /// <summary>
        /// These seven command slots start null like the others.
        /// </summary>
        private ICommand ribbonCommand92;
        private ICommand ribbonCommand93;
        private ICommand ribbonCommand94;
        private ICommand ribbonCommand95;
        private ICommand ribbonCommand96;
        private ICommand ribbonCommand97;
        private ICommand ribbonCommand98;
        /// <summary>
        /// Visibility values rather than plain bools, so they can bind straight to a Visibility
        /// property in XAML without a converter.
        /// </summary>
        private Visibility toolbarVisibility;
        /// <summary>
        /// Like the toolbar value, this starts as Visible, the enum's default.
        /// </summary>
        private Visibility statusVisibility;

        /// <summary>
        /// ObservableCollection raises CollectionChanged on each add and remove, so bound page and
        /// zoom lists refresh without being replaced. Both are null until created.
        /// </summary>
        private ObservableCollection<int> pageNumbers;
        private ObservableCollection<double> zoomLevels;

        #endregion Fields
    }
}
