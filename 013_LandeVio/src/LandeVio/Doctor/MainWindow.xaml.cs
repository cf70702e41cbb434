namespace LandeVio.Doctor
{
	using System;
	using System.IO;
	using System.Net;
	using System.Reflection;
	using System.Text;
	using System.Windows;

	/// <summary>
	///   The diagnostic view. Its data source is a <see cref="DiagnosticLog" />; when the program was
	///   started with /log:FILE the log is written to that LogLocation as json.
	/// </summary>
	public sealed partial class MainWindow
	{
		static readonly Uri ProbeAddress = new Uri("http://example.com/");

		readonly DiagnosticLog log = new DiagnosticLog();

		public MainWindow()
		{
			this.InitializeComponent();
			this.DataContext = this.log;
		}

		string ProxyServer
		{
			get
			{
				var proxy = WebRequest.DefaultWebProxy;
				var address = proxy == null ? null : proxy.GetProxy(ProbeAddress);
				return address == null || address == ProbeAddress ? null : address.Authority;
			}
		}

		void WindowLoaded(object sender, RoutedEventArgs e)
		{
			this.proxyButton.IsEnabled = this.ProxyServer != null;
			this.Refresh();
		}

		/// <summary>
		///   Collects the diagnostic information into the log and writes it to the LogLocation.
		/// </summary>
		void Refresh()
		{
			var body = new StringBuilder();
			body.AppendLine("Operating system: " + Environment.OSVersion);
			body.AppendLine("64-bit operating system: " + Environment.Is64BitOperatingSystem);
			body.AppendLine("64-bit process: " + Environment.Is64BitProcess);
			body.AppendLine("Runtime: " + Environment.Version);
			body.AppendLine("Machine: " + Environment.MachineName);
			body.AppendLine("User: " + Environment.UserDomainName + "\\" + Environment.UserName);
			body.AppendLine("Directory: " + AppDomain.CurrentDomain.BaseDirectory);
			body.AppendLine("Proxy: " + (this.ProxyServer ?? "none"));

			this.log.Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			this.log.Body = body.ToString();
			this.DataContext = null;
			this.DataContext = this.log;

			var logLocation = AppDomain.CurrentDomain.GetData("LogLocation") as string;
			if (!string.IsNullOrEmpty(logLocation))
			{
				File.WriteAllText(logLocation, JsonHelper.ToJson(this.log));
			}
		}

		/// <summary>
		///   Asks for the credentials of the proxy server, which hold back some checks until given.
		/// </summary>
		void ProxyButtonClick(object sender, RoutedEventArgs e)
		{
			var dialog = new ProxyCredentialsDialog(this.ProxyServer) { Owner = this };
			if (dialog.ShowDialog() == true)
			{
				WebRequest.DefaultWebProxy.Credentials = dialog.NetworkCredentials;
				this.Refresh();
			}
		}

		void CloseButtonClick(object sender, RoutedEventArgs e)
		{
			this.Close();
		}
	}
}
