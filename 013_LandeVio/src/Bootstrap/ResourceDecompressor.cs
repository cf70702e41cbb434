namespace Bootstrap
{
	using System.IO;

	/// <summary>
	///   Stands in for the packer's decompressor of assemblies stored as resources, which no file of
	///   the checkout holds. It decompresses nothing: no packed assembly ships here, so it gives no
	///   bytes and the resolver has nothing to load.
	/// </summary>
	internal static class ResourceDecompressor
	{
		internal static byte[] ReadResource(Stream stream)
		{
			return null;
		}
	}
}
