using System.IO;
using LandeVio.Core;
using Xunit;

namespace LandeVio.Tests.Core
{
    public class TempFileStreamTests
    {
        [Fact]
        public void StartsWithTheGivenDataAndDeletesItsFileOnClose()
        {
            string path;
            using (var stream = new TempFileStream(new byte[] { 1, 2, 3 }))
            {
                path = stream.Name;
                Assert.True(File.Exists(path));
                Assert.Equal(0, stream.Position);
                var buffer = new byte[3];
                Assert.Equal(3, stream.Read(buffer, 0, 3));
                Assert.Equal(new byte[] { 1, 2, 3 }, buffer);
            }
            Assert.False(File.Exists(path));
        }
    }
}
