/*
 * Prompt model for a print automation's sets and copies. The view edits StrSets and StrCopies as
 * text, and each setter parses its text into the integer Sets or Copies. Name and ApplySetsToAll
 * are plain notifying fields. CloseCommand closes the dialog with result true.
 */
using System;
using System.Windows.Input;
using LandeVio.Core;
using LandeVio.UI.Core;
using LandeVio.UI.Dialogs.Views;

namespace App.Printing
{
    sealed class PrintAutomationSetsPromptViewModel : DialogViewModelBase2<PrintAutomationSetsPromptView>
    {
        private String m_sName;
        private int m_nSets;
        private int m_nCopies;
        private String m_sStrCopies;
        private bool m_bApplyToAll;
        /// <summary>
        /// StrSets starts empty while StrCopies starts null, and Sets and Copies stay 0 until their
        /// text is first assigned.
        /// </summary>
        private String m_sStrSets = String.Empty;

        public String Name
        {
            get { return m_sName; }
            set
            {
                m_sName = value;
                this.OnPropertyChanged("Name");
            }
        }

        public int Sets
        {
            get { return m_nSets; }
            set
            {
                m_nSets = value;
                this.OnPropertyChanged("Sets");
            }
        }

        public int Copies
        {
            get { return m_nCopies; }
            set
            {
                m_nCopies = value;
                this.OnPropertyChanged("Copies");
            }
        }

        public string StrSets
        {
            get { return m_sStrSets; }
            set
            {
                m_sStrSets = value;
                // The text must fit Int16, otherwise Sets falls back to 1. For example, "12" gives
                // 12, "-5" gives -5, and "40000" or "abc" gives 1. The change to Sets is notified
                // before the change to StrSets.
                this.Sets = (Int16.TryParse(value, out var sets) ? sets : (int)1);
                this.OnPropertyChanged("StrSets");
            }
        }

        public String StrCopies
        {
            get { return m_sStrCopies; }
            set
            {
                m_sStrCopies = value;
                // Same parsing as StrSets: anything that is not a valid Int16, including empty or
                // null text, makes Copies 1.
                this.Copies = ( Int16.TryParse( value, out var copies) ? copies : (int)1 );
                this.OnPropertyChanged("StrCopies");
            }
        }

        public bool ApplySetsToAll
        {
            get { return m_bApplyToAll; }
            set
            {
                m_bApplyToAll = value;
                this.OnPropertyChanged("ApplySetsToAll");
            }
        }

        public ICommand CloseCommand { get; private set; }
        
        public PrintAutomationSetsPromptViewModel(PrintAutomationSetsPromptView view) : base(view)
        {
            this.CloseCommand = new RelayCommand(_ => base.CloseWithResult(true));
        }

    }
}
