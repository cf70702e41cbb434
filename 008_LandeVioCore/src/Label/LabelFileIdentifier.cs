namespace LandeVio.Core.Label
{
	using System;

	/// <summary>
	/// First object of a saved design (.dsnx). Files without it predate versioning; from version 1
	/// on, a <see cref="LabelProtectData"/> follows it.
	/// </summary>
	[Serializable]
	public sealed class LabelFileIdentifier
	{
		/// <summary>The version this build writes.</summary>
		private const int LatestVersion = 1;

		public int Version { get; set; }

		public void SetLatestVersion()
		{
			Version = LatestVersion;
		}
	}
}
