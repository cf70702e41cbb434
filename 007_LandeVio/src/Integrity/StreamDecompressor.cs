namespace Integrity
{
    /// <summary>
    /// Placeholder for the packer's decompressor of the embedded library that
    /// AssemblyResolver loads. The packed library is not part of the code base and it is not
    /// decoded: Decompress returns no data (null).
    /// </summary>
    internal static class StreamDecompressor
    {
        internal static byte[] Decompress(System.IO.Stream stream)
        {
            return null;
        }
    }
}
