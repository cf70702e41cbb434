/*
 * Backs a dialog that collects a name and a description for a new automation group. The base
 * constructor creates the view and binds it to this object. Both commands end the dialog by
 * storing a true or false result and raising the base Closed event, and confirming is possible
 * only once a name has been entered.
 */
namespace App.Printing
{
  using System.Windows.Input;

  using LandeVio.UI.Core;
  using LandeVio.UI.Dialogs.Views;

  internal sealed class AddAutomationGroupViewModel : DialogViewModelBase2<AddAutomationGroupView>
  {
    #region User-Entered-Data

    #region Name

    private string name;

    public string Name
    {
      get
      {
        return this.name;
      }

      set
      {
        this.name = value;
        this.OnPropertyChanged("Name");
      }
    }

    #endregion Name

    #region Description

    private string description;

    public string Description
    {
      get
      {
        return this.description;
      }

      set
      {
        this.description = value;
        this.OnPropertyChanged("Description");
      }
    }

    #endregion Description

    #endregion User-Entered-Data

    #region Commands

    #region Close Command

    public ICommand CloseCommand { get; private set; }

    #endregion Close Command

    #region Cancel Command

    /// <summary>
    /// Declared with new, so it hides the base CancelCommand rather than overriding it, and code
    /// reaching the property through the base type still gets the command that only resets Trigger.
    /// </summary>
    public new ICommand CancelCommand { get; private set; }

    #endregion Cancel Command

    #endregion Commands

    #region Constructor

    public AddAutomationGroupViewModel() : base(new AddAutomationGroupView())
    {
      this.CloseCommand = new RelayCommand(
        param => this.CloseWithResult(true),
        param => !string.IsNullOrEmpty(this.name));

      this.CancelCommand = new RelayCommand(
        param => this.CloseWithResult(false));
    }

    #endregion Constructor
  }
}
