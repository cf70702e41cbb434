// Stands in for the AppLimit.NetSparkle update checker: only the members LandeVio calls
// (ctor(appcast url), checkLoopFinished, TrustEverySSLConnection, StartLoop, StopLoop).
// A check downloads the appcast and compares its newest item version with the running program's
// version; the outcome is written to the trace, and a newer version is shown to the user (the newest
// and the running version) before checkLoopFinished is raised.
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Xml.Linq;

namespace AppLimit.NetSparkle
{
	public delegate void LoopFinishedOperation(object sender, bool isCanceled);

	public class Sparkle
	{
		private static readonly XNamespace SparkleNamespace = "http://www.andymatuschak.org/xml-namespaces/sparkle";
		private readonly string appcastUrl;
		private volatile bool stopped;

		public Sparkle(string appcastUrl)
		{
			this.appcastUrl = appcastUrl;
		}

		/// <summary>Raised when a check has run (false) or was stopped or could not run (true).</summary>
		public event LoopFinishedOperation checkLoopFinished;

		public bool TrustEverySSLConnection { get; set; }

		public void StartLoop(bool doInitialCheck, bool forceInitialCheck)
		{
			stopped = false;
			if (!doInitialCheck)
				return;
			new Thread(RunCheck) { IsBackground = true, Name = "Update check" }.Start();
		}

		public void StopLoop()
		{
			stopped = true;
		}

		private void RunCheck()
		{
			bool canceled = true;
			try
			{
				if (!string.IsNullOrEmpty(appcastUrl))
				{
					Version latest = ReadLatestVersion();
					var program = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();
					var current = program.Version;
					Trace.TraceInformation("Update check: latest {0}, running {1}, update available: {2}.", latest, current, latest != null && latest > current);
					if (latest != null && latest > current && !stopped)
						MessageBox.Show(string.Format("A newer version is available: {0}. The running version is {1}.", latest, current), program.Name, MessageBoxButton.OK, MessageBoxImage.Information);
					canceled = stopped;
				}
			}
			catch (Exception e)
			{
				Trace.TraceWarning("Update check failed: {0}", e.Message);
			}
			var handler = checkLoopFinished;
			if (handler != null)
				handler(this, canceled);
		}

		private Version ReadLatestVersion()
		{
			using (var client = new WebClient())
			{
				RemoteCertificateValidationCallback trustAll = (s, c, ch, e) => true;
				if (TrustEverySSLConnection)
					ServicePointManager.ServerCertificateValidationCallback += trustAll;
				try
				{
					var appcast = XDocument.Parse(client.DownloadString(appcastUrl));
					return appcast.Descendants("enclosure")
						.Select(e => (string)e.Attribute(SparkleNamespace + "version"))
						.Select(v => { Version parsed; return Version.TryParse(v, out parsed) ? parsed : null; })
						.Where(v => v != null)
						.OrderByDescending(v => v)
						.FirstOrDefault();
				}
				finally
				{
					if (TrustEverySSLConnection)
						ServicePointManager.ServerCertificateValidationCallback -= trustAll;
				}
			}
		}
	}
}
