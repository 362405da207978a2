using System;
using System.IO;
using obnoTo;
using Xunit;

namespace Tests
{
    // 004: obnoTo's settings go through kernel32's profile functions, which Mono sends to the
    // stand-in in stubs/winapi through the dllmap of obnoTo.exe.config.
    public class IniTests : InTempDir
    {
        [Fact]
        public void ValneriomainReadsWhatStammdatenWrote()
        {
            stammdaten.IniWriteValue("master", "firm1", "Muster GmbH");
            stammdaten.IniWriteValue("master", "gln", "4000001000005");
            stammdaten.IniWriteValue("Master", "FIRM1", "Beispiel AG");

            Assert.Equal("Beispiel AG", valneriomain.IniReadValue("MASTER", "firm1"));
            Assert.Equal("4000001000005", valneriomain.IniReadValue("master", "gln"));
            Assert.Equal("", valneriomain.IniReadValue("master", "firm2"));
            Assert.True(File.Exists(Path.Combine(Environment.CurrentDirectory, "obnoto.ini")));
        }
    }
}
