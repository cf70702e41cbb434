/*
 * Code-behind for the label wizard control, whose Finish and Cancel click handlers pass the click
 * to a command on the view model held in DataContext, with no parameter.
 */
using System.Windows;
using System.Windows.Controls;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    /// 标签向导界面
    /// </summary>
    public sealed partial class LabelWizardView : UserControl
    {
        /// <summary>
        /// 初始化<see cref="LabelWizardView"/>类的新实例。
        /// </summary>
        public LabelWizardView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当完成操作按钮单击时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFinishedButtonClicked(object sender, RoutedEventArgs e)
        {
            var wizardService = DataContext as global::App.Printing.LabelWizardViewModel;
            // The "as" cast yields null when DataContext is unset or of another type, so the click
            // is then ignored rather than throwing.
            if (wizardService == null) {
                return;
            }
            // Finishing runs CloseCommand; what closing does is left to the view model.
            wizardService.CloseCommand.Execute(null);
        }

        /// <summary>
        /// 当取消操作按钮单击时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
        {
            var wizardService = DataContext as global::App.Printing.LabelWizardViewModel;
            if (wizardService == null) {
                return;
            }
            // Cancelling goes through the view model's separate CancelCommand.
            wizardService.CancelCommand.Execute(null);
        }
    }
}
