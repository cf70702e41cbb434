/*
 * Dialog model for a print-later group job's properties: name, printer, type, sets, and the prompt
 * and pause flags, each bound to the view it creates for itself. Every setter stores the value and
 * notifies, even when the value is unchanged. CloseCommand closes with result true and
 * CancelCommand with result false, through CloseWithResult.
 */
using System;
using System.Windows.Input;
using LandeVio.Core;
using LandeVio.UI.Core;
using LandeVio.UI.Dialogs.Views;

namespace App.Printing
{
	sealed class PrintLaterGroupJobPropertiesViewModel : DialogViewModelBase2<PrintLaterGroupJobPropertiesView>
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

        public String Printer
        {
            get { return m_sPrinter; }
            set
            {
                m_sPrinter = value;
                this.OnPropertyChanged("Printer");
            }
        }

        public String Type
        {
            get { return m_sType; }
            set
            {
                m_sType = value;
                this.OnPropertyChanged("Type");
            }
        }

        /// <summary>
        /// Sets is a short, so bound values are limited to -32768 through 32767; no further range
        /// check is done here.
        /// </summary>
        public short Sets
        {
            get { return m_nSets; }
            set
            {
                m_nSets = value;
                this.OnPropertyChanged("Sets");
            }
        }

        public bool Prompt
        {
            get { return m_bPrompt; }
            set
            {
                m_bPrompt = value;
                this.OnPropertyChanged("Prompt");
            }
        }

        public bool Pause
        {
            get { return m_bPause; }
            set
            {
                m_bPause = value;
                this.OnPropertyChanged("Pause");
            }
        }
        #endregion

        #region Fields

        private String m_sName;
        private String m_sPrinter;
        private String m_sType;
        private short m_nSets;
		private bool m_bPrompt;
		private bool m_bPause;

		#endregion

        #region Constructor(s)
        public PrintLaterGroupJobPropertiesViewModel()
		: base( new PrintLaterGroupJobPropertiesView() )
		{
            // Neither command is given a can-execute predicate, unlike the group setup dialog,
            // which requires a name.
            this.CloseCommand = new RelayCommand(_ => base.CloseWithResult(true));

            this.CancelCommand = new RelayCommand(_ => base.CloseWithResult(false));
		}
		#endregion

        #region Commands
        #region Close Command
        /// <summary>
        /// The private setter means only the constructor assigns these commands.
        /// </summary>
        public ICommand CloseCommand { get; private set; }
        #endregion
        #region Cancel Command
        public ICommand CancelCommand { get; private set; }
        #endregion
        #endregion
    }
}
