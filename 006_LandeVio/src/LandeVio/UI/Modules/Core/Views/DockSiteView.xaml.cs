/*
 * Sets up the main docking surface and lets it open files. The constructor attaches its handlers
 * before it builds the XAML content. A license event shows the notice text. Once loaded, the view
 * publishes itself and opens files named on the command line. Dropped files go to the same
 * file-opening service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.Docking;
using App.Printing;
using LandeVio.UI.Licensing;
using LandeVio.UI.Modules.Core.ViewModels;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Events;
using System.Windows;
using LandeVio.Core.Extensions;

namespace LandeVio.UI.Modules.Core.Views
{
  /// <summary>
  /// Interaction logic for DockSiteView.xaml
  /// </summary>
  public sealed partial class DockSiteView : DockSite
  {

    public DockSiteView(IUnityContainer container)
    {
      var eventAggregator = container.Resolve<IEventAggregator>();
      // The event payload is ignored, so any publish shows the notice.
      eventAggregator.GetEvent<LicenseManagerEvent>().Subscribe(o =>
      {
        this.LicenseNoticeText.Visibility = Visibility.Visible;
      });
      Loaded += (s, e) =>
      {
        // Publish our instance of the docksite for use elsewhere.
        eventAggregator.GetEvent<FrameworkElementEvent>().Publish(this);

        // Open any files present in the command line.
        var args = Environment.GetCommandLineArgs();
        // The first argument is the executable path, so "app.exe a.txt" opens only a.txt.
        if(args.Length > 1)
        {
          var appService = container.Resolve<IApplicationServices>();

          args.Skip(1).ForEach(appService.OpenFile);
        }
      };
      // Opening files by dropping them onto the screen.
      Drop += (o, e) =>
      {
        if (e.Data.GetDataPresent(System.Windows.DataFormats.FileDrop))
        {
          // The "as" cast gives null for any payload that is not an IList<string>, and then
          // nothing is opened.
          var files = e.Data.GetData(System.Windows.DataFormats.FileDrop) as IList<string>;
          if (files != null)
          {
            var appService = container.Resolve<IApplicationServices>();
            files.ForEach(appService.OpenFile);
          }
        }
      };

      this.InitializeComponent();
    }
    
    public bool SuspendVerticalGroups { get; set; }
  }
}
