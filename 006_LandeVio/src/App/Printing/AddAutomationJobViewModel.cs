/*
 * Backs a dialog that collects the settings for a new automation job: name, description, template
 * and table file paths, and a printer name. Its dependencies come from the Unity container passed
 * to the constructor. The application services supply file filters, and the resolved printer
 * object supplies the list the view offers. The path command opens a file dialog whose filter
 * depends on the command parameter and writes the chosen file back through a property setter.
 * Closing with a true result needs a name, and cancelling closes with false.
 */
namespace App.Printing
{
  using System;
  using System.Collections.ObjectModel;
  using System.Windows.Input;

  using Microsoft.Practices.Unity;

  using LandeVio.UI;
  using LandeVio.UI.Core;
  using LandeVio.UI.Dialogs;
  using LandeVio.UI.Dialogs.Views;
  using LandeVio.UI.Printing;

  internal sealed class AddAutomationJobViewModel : DialogViewModelBase2<AddAutomationJobView>
  {
    #region Data

    private IUnityContainer container;

    /// <summary>
    /// Resolved once in the constructor and read by the path command to pick a file filter.
    /// </summary>
    private IApplicationServices appService;

    #endregion Data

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

    #region Template Path

    private string templatePath;

    public string TemplatePath
    {
      get
      {
        return this.templatePath;
      }

      set
      {
        this.templatePath = value;
        this.OnPropertyChanged("TemplatePath");
      }
    }

    #endregion Template Path

    #region Table path

    private string tablePath;

    public string TablePath
    {
      get
      {
        return this.tablePath;
      }

      set
      {
        this.tablePath = value;
        this.OnPropertyChanged("TablePath");
      }
    }

    #endregion

    #region Printer Name

    private string printerName;

    public string PrinterName
    {
      get
      {
        return this.printerName;
      }

      set
      {
        this.printerName = value;
        this.OnPropertyChanged("PrinterName");
      }
    }

    #endregion Printer Name
    #endregion User-Entered-Data

    #region Commands

    public ICommand CloseCommand { get; private set; }

    public new ICommand CancelCommand { get; private set; }

    public ICommand PathDialogCommand { get; private set; }

    #endregion Commands

    #region Data Sources

    public ObservableCollection<string> Printers { get; private set; }

    #endregion Data Sources

    #region Constructor

    public AddAutomationJobViewModel(IUnityContainer container)
      : base(new AddAutomationJobView())
    {
      this.container = container;
      this.appService = container.Resolve<IApplicationServices>();

      // The parameter names the field to fill as a string matching its property name,
      // "TemplatePath" or "TablePath".
      this.PathDialogCommand = new RelayCommand<string>(
        param =>
          {
            string defaultFileFilter;
            // Resolved from the constructor parameter each time the command runs rather than kept
            // in a field.
            var fileDialogService = container.Resolve<IFileDialogService>();

            if (param == "TemplatePath")
            {
              defaultFileFilter = this.appService.GetTemplateFileFilter();
            }
            else if (param == "TablePath")
            {
              defaultFileFilter = this.appService.GetTableFileFilter();
            }
            else
            {
              // Any parameter other than the two path names falls back to the text-type filter.
              defaultFileFilter = this.appService.GetTextTypeFileFilter();
            }

            // The same named string registration supplies the dialog title whichever field is
            // being chosen.
            var title = container.Resolve<String>("AutomationTemplateSelect");

            var path = fileDialogService.OpenFileDialog(
              string.Empty,
              defaultFileFilter,
              title);

            // A null or empty result leaves the current path unchanged.
            if (string.IsNullOrEmpty(path))
            {
              return;
            }

            if (param == "TemplatePath")
            {
              // Assigning through the property rather than the field raises PropertyChanged, so
              // the view sees the new path.
              this.TemplatePath = path;
            }

            if (param == "TablePath")
            {
              this.TablePath = path;
            }
          });

      // The printer list comes from the resolved LandeVioPrinter, including its none entry, so a
      // job can be created without a real printer.
      this.Printers = container.Resolve<LandeVioPrinter>().PrintersWithNone;

      // Only the name is required: template, table and printer may all be left blank and Close
      // stays available.
      this.CloseCommand = new RelayCommand(
        param => this.CloseWithResult(true),
        param => !string.IsNullOrEmpty(this.name));

      // Hides the base CancelCommand, which only resets Trigger; this command ends the dialog with
      // a false result.
      this.CancelCommand = new RelayCommand(
        param => this.CloseWithResult(false));
    }
    #endregion Constructor
  }
}
