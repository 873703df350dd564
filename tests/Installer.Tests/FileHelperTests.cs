/*
 * Checks the MD5 helpers against well-known MD5 test vectors, for a string, the empty string and a
 * file, and checks that free-space lookup gives a positive size for the current drive and 0 for a
 * root that does not exist.
 */
using System.IO;
using Xunit;

namespace Installer.Tests
{
    public class FileHelperTests
    {
        [Fact]
        public void Md5OfStringAndFileMatchTheTestVectors()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", FileHelper.GetMd5Hash("abc"));
            Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", FileHelper.GetMd5Hash(""));
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "message digest");
            // The expected values are 32 lowercase hex digits, so the helpers must format their
            // result that way for these comparisons to hold.
            Assert.Equal("f96b697d7cb7938d525a2f31aaf161d0", FileHelper.GetMD5HashFromFile(path));
            File.Delete(path);
        }

        [Fact]
        public void FreeSpaceOfTheCurrentDriveAndOfNoDrive()
        {
            Assert.True(FileHelper.GetHardDiskFreeSpace(Path.GetPathRoot(Directory.GetCurrentDirectory())) > 0);
            // A root that names no drive must give 0 rather than throw.
            Assert.Equal(0, FileHelper.GetHardDiskFreeSpace("no-such-drive:\\"));
        }
    }
}
