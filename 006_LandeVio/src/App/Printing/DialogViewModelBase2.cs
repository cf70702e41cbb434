/*
 * Provides the shared plumbing for dialog view models that create and own their view. The
 * constructor binds the view to the view model and fills the modal-dialog members with defaults.
 * The host calls SetDialog before showing the dialog, and every close path shown funnels into
 * CloseWithResult, which stores the result and then raises Closed. Disposal runs the derived
 * release hook once and unbinds the view.
 */
namespace App.Printing
{
  using System;
  using System.Windows;
  using System.Windows.Input;

  using LandeVio.Core;
  using LandeVio.UI.Core;
  using LandeVio.UI.Core.Extensions;
  using LandeVio.UI.Dialogs;

  internal abstract class DialogViewModelBase2<TView> : Observable, IModalDialogViewModel, IDialogViewModel, IDisposable
    where TView : FrameworkElement
  {
    #region Data

    private bool? dialogResult;

    private bool disposed;

    #endregion Data

    #region Constructor

    protected DialogViewModelBase2(TView view)
    {
      this.View = view;
      this.View.DataContext = this;
      this.Trigger = false;
      this.Message = string.Empty;

      // Each of the three modal commands only lowers Trigger; derived classes can replace them
      // through the protected setters or hide them, as the automation dialogs do with
      // CancelCommand.
      this.YesCommand = new RelayCommand<object>(
        param => this.Trigger = false);

      this.NoCommand = new RelayCommand<object>(
        param => this.Trigger = false);

      this.CancelCommand = new RelayCommand<object>(
        param => this.Trigger = false);
    }

    #endregion Constructor

    #region Dialog

    /// <summary>
    /// Stays null until a close path sets it: Close stores null, CancelDialog stores false and
    /// ConfirmDialog stores true.
    /// </summary>
    public bool? DialogResult
    {
      get
      {
        return this.dialogResult;
      }

      set
      {
        this.dialogResult = value;
        this.OnPropertyChanged("DialogResult");
      }
    }

    public virtual string Title
    {
      get
      {
        return string.Empty;
      }
    }

    public TView View { get; private set; }

    /// <summary>
    /// Called just before the dialog opens: closing is signalled through the Closed event, so no
    /// container reference is kept; the view re-reads every property, including those the derived
    /// constructor set after the view was bound.
    /// </summary>
    public void SetDialog(DialogContainer dialog)
    {
      this.OnPropertyChanged(string.Empty);
    }

    public void Close()
    {
      this.CloseWithResult(null);
    }

    protected virtual void CloseWithResult(bool? result)
    {
      // The result is stored before Closed is raised so that handlers already see it.
      this.DialogResult = result;
      EventExtensions.Raise<IDialogViewModel>(this.Closed, this);
    }

    /// <summary>
    /// Takes an object parameter so it fits a command delegate directly.
    /// </summary>
    protected void CancelDialog(object param)
    {
      this.CloseWithResult(false);
    }

    protected void ConfirmDialog(object param)
    {
      this.CloseWithResult(true);
    }

    public event Action<IDialogViewModel> Closed;

    #endregion Dialog

    #region Modal Dialog

    public virtual bool Trigger { get; protected set; }

    public virtual string Message { get; protected set; }

    public virtual ICommand YesCommand { get; protected set; }

    public virtual ICommand NoCommand { get; protected set; }

    public virtual ICommand CancelCommand { get; protected set; }

    #endregion Modal Dialog

    #region Dispose

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void Dispose(bool disposing)
    {
      if (this.disposed)
      {
        return;
      }

      // The flag is set before anything is released, so a second Dispose call returns at once and
      // ReleaseResources runs at most once.
      this.disposed = true;

      if (disposing)
      {
        this.ReleaseResources();
        // Clearing the DataContext drops the view's reference back to this view model.
        this.View.DataContext = null;
      }
    }

    protected virtual void ReleaseResources()
    {
    }

    #endregion Dispose
  }
}
