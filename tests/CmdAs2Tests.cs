/*
 * Runs the built cmdas2 in a fresh folder holding order.edi and usually an empty as2out.csv, and
 * checks how it appends a line for a partner and a file to that queue. The queue folder comes from
 * -p or, without it, from the Path value under the user's registry key. Option and lookup errors
 * print a number and leave the queue untouched.
 */
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class CmdAs2Tests
    {
        static readonly string Exe = Path.Combine(Run.Root, "002_cmdas2", "bin", "Debug", "cmdas2.exe");

        [Fact]
        public void QueuesFileForPartnerInCsvGivenByPath()
        {
            string dir = Run.TempDir();
            File.WriteAllText(Path.Combine(dir, "as2out.csv"), "");
            File.WriteAllText(Path.Combine(dir, "order.edi"), "UNA");

            // The arguments are the partner name, the file, then -p with the folder that holds
            // as2out.csv.
            string output = Run.Program(Exe, "PARTNER order.edi -p " + dir, dir);

            // A queued line is file;partner; with a trailing semicolon and the platform newline.
            Assert.Equal("order.edi;PARTNER;" + System.Environment.NewLine, File.ReadAllText(Path.Combine(dir, "as2out.csv")));
            Assert.Contains(Path.Combine(dir, "as2out.csv"), output);
        }

        [Theory]
        [InlineData("PARTNER", "1")]
        [InlineData("PARTNER missing.edi", "7")]
        [InlineData("PARTNER order.edi -p", "2")]
        [InlineData("PARTNER order.edi -p nowhere", "2")]
        [InlineData("PARTNER order.edi -x", "3")]
        public void OptionErrorsPrintTheirNumberAndQueueNothing(string args, string code)
        {
            string dir = Run.TempDir();
            File.WriteAllText(Path.Combine(dir, "as2out.csv"), "");
            File.WriteAllText(Path.Combine(dir, "order.edi"), "UNA");

            // The error number is the last output line: Trim before Split drops the final newline,
            // and the Trim below drops a leftover \r.
            string[] lines = Run.Program(Exe, args, dir).Trim().Split('\n');

            Assert.Equal(code, lines[lines.Length - 1].Trim());
            Assert.Equal("", File.ReadAllText(Path.Combine(dir, "as2out.csv")));
        }

        [Fact]
        public void HelpPrintsOnlyTheHelpText()
        {
            string dir = Run.TempDir();
            File.WriteAllText(Path.Combine(dir, "as2out.csv"), "");
            File.WriteAllText(Path.Combine(dir, "order.edi"), "UNA");

            Assert.Equal("", Run.Program(Exe, "PARTNER order.edi -p " + dir + " -h", dir).Trim());
            Assert.Equal("", File.ReadAllText(Path.Combine(dir, "as2out.csv")));
        }

        [Fact]
        public void WithoutPathTheRegistryNamesTheFolder()
        {
            string dir = Run.TempDir();
            File.WriteAllText(Path.Combine(dir, "order.edi"), "UNA");
            RegistryKey key = Registry.CurrentUser.CreateSubKey("software\\lanrera\\obnoto");
            // CreateSubKey opens the key or makes it, and the old Path value is kept so that
            // finally can put it back or, if there was none, delete it without failing.
            object saved = key.GetValue("Path");
            try
            {
                key.SetValue("Path", Path.Combine(dir, "none"));
                // Flush commits the value so the separately started process reads it.
                key.Flush();
                Assert.Equal("5  -   Die Registry Value 'Path' existiert nicht", Run.Program(Exe, "PARTNER order.edi", dir).Trim());
                // With -c only the number is printed; with -e below the output is number;message.
                Assert.Equal("5", Run.Program(Exe, "PARTNER order.edi -c", dir).Trim());

                key.SetValue("Path", dir);
                key.Flush();
                Assert.Equal("6;An dem in der Registry hinterlegtem Pfad gibt es die Datei as2out.csv nicht", Run.Program(Exe, "PARTNER order.edi -e", dir).Trim());

                File.WriteAllText(Path.Combine(dir, "as2out.csv"), "");
                Run.Program(Exe, "PARTNER order.edi", dir);
                Assert.Equal("order.edi;PARTNER;" + System.Environment.NewLine, File.ReadAllText(Path.Combine(dir, "as2out.csv")));
            }
            finally
            {
                if (saved == null) key.DeleteValue("Path", false); else key.SetValue("Path", saved);
                key.Close();
            }
        }
    }
}
