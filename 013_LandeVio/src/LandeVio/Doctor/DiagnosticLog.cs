namespace LandeVio.Doctor
{
	/// <summary>
	///   Data source for the diagnostic view.
	/// </summary>
	public sealed class DiagnosticLog
	{
		/// <summary>
		/// Both values stay null until set. With no data contract attributes, the serializer uses
		/// the public read/write properties.
		/// </summary>
		string version;
		string body;

		/// <summary>Gets or sets the version.</summary>
		public string Version
		{
			get { return version; }
			set { version = value; }
		}

		/// <summary>Gets or sets the body.</summary>
		public string Body
		{
			get { return body; }
			set { body = value; }
		}
	}
}
