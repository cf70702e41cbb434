/*
 * Code-behind for a text import dialog that shows a preview of the chosen file, split into cells,
 * and passes the user's choices to its view model. Each delimiter checkbox click and each
 * separator selection change re-reads the whole file into the preview sheet. Cancel and Finish
 * forward to the view model's commands, and Finish first copies the fixed-width column positions
 * across.
 */
namespace LandeVio.UI.Dialogs.Views
{
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;

    using QuaneniaSoftware.Windows.Controls.Ribbon;
    using QuaneniaSoftware.Windows.Controls.Docking;

    using global::App.Printing;
    using LandeVio.Controls;
    using LandeVio.Core.Extensions;

    /// <summary>
    /// Interaction logic for ImportTextView.xaml
    /// </summary>
    public sealed partial class ImportTextView : UserControl
    {
        public ImportTextView()
        {
            this.InitializeComponent();

            this.CommaCheckBox.Click += this.DelimiterChanged;
            this.SemicolonCheckBox.Click += this.DelimiterChanged;
            this.SpaceCheckBox.Click += this.DelimiterChanged;
            this.TabCheckBox.Click += this.DelimiterChanged;
            this.OtherCheckBox.Click += this.DelimiterChanged;
            this.SeparatorComboBox.SelectionChanged += this.DelimiterChanged;
            // If DataContext is not yet an ImportTextViewModel at this point, UpdatePreview
            // returns at once and the sheet stays empty until a delimiter changes.
            this.UpdatePreview();
            this.PreviewSheet.IsEnabled = false;
        }

        private void DelimiterChanged(object sender, RoutedEventArgs e)
        {
            this.UpdatePreview();
        }

        private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
        {
            ImportTextViewModel dataSource = this.DataContext as ImportTextViewModel;
            if (dataSource == null)
                return;
            dataSource.CancelCommand.Execute(null);
        }

        private void OnFinishButtonClicked(object sender, RoutedEventArgs e)
        {
            ImportTextViewModel dataSource = this.DataContext as ImportTextViewModel;
            if (dataSource == null)
                return;
            // Positions are copied before CloseCommand runs, so the view model holds the final
            // fixed-width layout when it closes.
            dataSource.FixedLengthPositions = this.FixedWidthSelector.Positions;
            dataSource.CloseCommand.Execute(null);
        }

        private void UpdatePreview()
        {
            ImportTextViewModel dataSource = this.DataContext as ImportTextViewModel;
            if (dataSource == null)
                return;
            string path = dataSource.Path;
            if (!File.Exists(path))
                return;
            // The sheet is cleared only after the path is found to exist, so a missing file leaves
            // the previous preview showing.
            this.PreviewSheet.ClearSheet();
            // Read failures are swallowed, so the sheet keeps whatever rows were filled before the
            // error.
            try
            {
                using (StreamReader sr = File.OpenText(path))
                {
                    int row = 0;
                    while (sr.Peek() >= 0)
                    {
                        string line = sr.ReadLine();
                        string[] row_data = line.ParseDelimited(
                            dataSource.TextQualifier, dataSource.Seperators, dataSource.OtherDelimiter);
                        // The post-increment passes the current index and then advances it, so the
                        // first line fills row 0 and each cell starts at column 0.
                        this.PreviewSheet.FillRow(row++, row_data, 0);
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (System.UnauthorizedAccessException)
            {
            }
        }
    }
}
