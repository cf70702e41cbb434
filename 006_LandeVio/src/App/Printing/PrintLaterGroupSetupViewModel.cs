/*
 * Dialog model for setting up a print-later group by name and description. CloseCommand returns
 * true and can run only when the name is non-empty. CancelCommand returns false without any
 * condition.
 */
using System;
using System.Windows.Input;
using LandeVio.Core;
using LandeVio.UI.Core;
using LandeVio.UI.Dialogs.Views;

namespace App.Printing
{
	sealed class PrintLaterGroupSetupViewModel : DialogViewModelBase2<PrintLaterGroupSetupView>
	{
        #region Properties

        public String Name
        {
            get { return m_sName; }
            set
            {
                m_sName = value;
                this.OnPropertyChanged("Name");
            }
        }

        public String Description
        {
            get { return m_sDesc; }
            set
            {
                m_sDesc = value;
                this.OnPropertyChanged("Description");
            }
        }
        #endregion

        #region Fields
        private String m_sName;
        private String m_sDesc;
		#endregion

		#region Constructor(s)
		public PrintLaterGroupSetupViewModel()
			: base( new PrintLaterGroupSetupView() )
		{
            // The predicate reads the field m_sName. A null or empty name blocks closing, but a
            // name of only spaces counts as non-empty and allows it.
            this.CloseCommand = new RelayCommand(
                _ => base.CloseWithResult(true),
                _ => string.IsNullOrEmpty(m_sName) == false);

            // Cancel has no predicate, so it does not depend on Name.
            this.CancelCommand = new RelayCommand(_ => base.CloseWithResult(false));
		}
		#endregion

        #region Commands
        #region Close Command
        public ICommand CloseCommand { get; private set; }
        #endregion
        #region Cancel Command
        public ICommand CancelCommand { get; private set; }
        #endregion
        #endregion
    }
}
