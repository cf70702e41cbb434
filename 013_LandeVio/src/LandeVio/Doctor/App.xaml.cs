namespace LandeVio.Doctor
{
	using Bootstrap;
	using System;
	using System.Windows;

	/// <summary>
	///   Application entry point and startup handling.
	/// </summary>
	public sealed class App : Application
	{
		/// <summary>
		///   Fires when this instance starts up.
		///   If not run as an administrator will not start.
		///   This is becuase if a proxy server has authentication,
		///   the doctor will not be able to correctly detect certain 
		///   things becasue certian things get blocked till the user
		///   inputs credentials.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="StartupEventArgs" /> instance containing the event data.</param>
		private void ApplicationStartup(object sender, StartupEventArgs e)
		{
			bool runningAsAdmin = false;
			string filename = string.Empty;
			foreach(string s in e.Args)
			{
				if (s == "/high") 
					runningAsAdmin = true;
				if (s.StartsWith("/log:"))
				{
					// 5 characters to remove /log:
					filename = s.Substring(5);
				}
			}

			if (!runningAsAdmin)
			{
				App.Current.Shutdown();
			}
			AppDomain.CurrentDomain.SetData("LogLocation", filename);
		}

		/// <summary>
		/// InitializeComponent
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			this.Startup += new System.Windows.StartupEventHandler(this.ApplicationStartup);
			this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
		}

		/// <summary>
		///   The program entry point
		/// </summary>
		[STAThread]
		[System.Diagnostics.DebuggerNonUserCode()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		public static void Main()
		{
			LicenseGuard.ValidateLicense();
			AssemblyResolver.RegisterResolvers();
			var app = new App();
			app.InitializeComponent();
			int returnVal = app.Run();
		}
	}
}
