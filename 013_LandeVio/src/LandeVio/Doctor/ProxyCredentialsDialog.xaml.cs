namespace LandeVio.Doctor
{
	using System.Net;
	using System.Windows;

	/// <summary>
	///   Dialog that asks for the credentials of a proxy server.
	/// </summary>
	public sealed partial class ProxyCredentialsDialog
	{
		/// <summary>
		///   Gets the network credentials.
		/// </summary>
		/// <value>The network credentials.</value>
		public NetworkCredential NetworkCredentials { get; private set;  }

		/// <summary>
		///   Initializes a new instance of the <see cref="ProxyCredentialsDialog" /> class.
		/// </summary>
		public ProxyCredentialsDialog(string server)
		{
			// The XAML text carries a {0} placeholder, so it has to be read after
			// InitializeComponent and before anything else replaces it.
			this.InitializeComponent();
			var serverBlock = this.messageText.Text;
			this.messageText.Text = string.Format(serverBlock, server);
		}

		/// <summary>
		///   Fires when the Log In button is clicked. Sets the network credentials property.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
		private void LogInButtonClick(object sender, RoutedEventArgs e)
		{
			// An empty user name or password is passed through unchanged, and callers receive
			// whatever was typed.
			this.NetworkCredentials = 
				new NetworkCredential(this.userNameBox.Text, this.passwordBox.Password);
			// Setting DialogResult is only valid when the dialog was opened with ShowDialog; it
			// returns true to that caller.
			this.DialogResult = true;
			this.Close();
		}
	}
}
