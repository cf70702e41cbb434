/*
 * Shows labels in a grid that can be narrowed by a family combo box, and keeps the selected row
 * visible. The XAML's CollectionViewSource runs CollectionViewSourceFilter on each item. Changing
 * the family refreshes that view. Both that refresh and any grid selection change scroll the
 * selected row into view.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;
using LandeVio.Data.Model;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for LabelSelectorView.xaml
    /// </summary>
    public sealed partial class LabelSelectorView : UserControl
    {
        #region Constructors
        public LabelSelectorView()
        {
            InitializeComponent();
            LabelGrid.SelectionChanged += OnGridSelectionChanged;
        }
        #endregion

        #region Event Subscriptions
        void OnGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CenterDataGridSelection();
        }
        #endregion

        #region Implementation
        void CenterDataGridSelection()
        {
            if (LabelGrid.SelectedItem == null)
                return;
            // Layout is updated first so that rows produced by a just-refreshed filter exist
            // before the grid scrolls to the item.
            LabelGrid.UpdateLayout();
            LabelGrid.ScrollIntoView(LabelGrid.SelectedItem);
        }
        #endregion

        #region UI Event Handlers
        private void CollectionViewSourceFilter(object sender, FilterEventArgs e)
        {
            LandeVio.Data.Model.Label label = e.Item as LandeVio.Data.Model.Label;
            // Items that are not labels leave e.Accepted at its default, so they stay visible.
            if (label == null)
                return;

            // The first family entry shows every label; any other entry keeps only labels whose
            // Family equals the selected string.
            if (FamilyComboBox.SelectedIndex == 0)
                e.Accepted = true;
            else
                e.Accepted = label.Family == (string)FamilyComboBox.SelectedItem;
        }

        private void FamilyFilterSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            object tmp = FindResource("LabelCollectionFilter");
            var cvs = tmp as CollectionViewSource;
            // View can be null before the source has built it, and then nothing is refreshed.
            if (cvs != null && cvs.View != null)
            {
                cvs.View.Refresh();
                CenterDataGridSelection();
            }
        } 
        #endregion

    }
}
