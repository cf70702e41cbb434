/*
 * Pairs a BinaryWriter format with its reader: a boolean flag, then, only when true, the
 * length-prefixed string.
 */
using System.IO;

namespace LandeVio.UI.Core.Extensions
{
    public static class BinaryStreamExtension
    {
        public static void WriteCustomString(this BinaryWriter writer, string value)
        {
            // Null and empty both write only false, so both read back as an empty string.
            if (string.IsNullOrEmpty(value))
            {
                writer.Write(false);
                return;
            }

            writer.Write(true);
            writer.Write(value);
        }

        public static string ReadCustomString(this BinaryReader reader)
        {
            var notEmpty = reader.ReadBoolean();
            if (!notEmpty)
            {
                return string.Empty;
            }

            return reader.ReadString();
        }
    }
}
