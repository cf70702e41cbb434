/*
 * A BinaryReader whose Read keeps pulling from the base stream until the requested count arrives
 * or the stream ends.
 */
using System.IO;
using System.Text;

namespace LandeVio.Core
{
    public class LandeVioBinaryReader : BinaryReader
    {
        public LandeVioBinaryReader(Stream input)
            : base(input) { }

        public LandeVioBinaryReader(Stream input, Encoding encoding)
            : base(input, encoding) { }

        /// <summary>
        /// Example: asking for 10 bytes when the stream returns 4 and then 6 yields 10; if the
        /// stream ends after 4, the method returns 4.
        /// </summary>
        public override int Read(byte[] buffer, int index, int count)
        {
            int size = 0;
            while (size < count)
            {
                int n = count - size;
                int readed = this.BaseStream.Read(buffer, index, n);
                if (readed == 0) break;
                size += readed;
                index += readed;
            }
            return size;
        }
    }
}
