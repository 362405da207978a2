/*
 * Tests Program's start-up steps in a fresh working folder holding copies of the shipped ini and
 * SQL schema. vorbereiten is expected to record the folder in the registry and to create the
 * working folders, the queue file and the database. checklicense is expected to fall back on an
 * unverifiable key, and durchlauf to pass dropped files to both conversions. Dispose restores the
 * directory and the registry Path value.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Microsoft.Win32;
using obnoTo;
using Xunit;

namespace Tests
{
    // 004: what Program.Main prepares in the program folder before the first window opens.
    public class ObnoToStartTests : IDisposable
    {
        readonly string alt = Environment.CurrentDirectory;
        readonly string dir = Run.TempDir();
        const string Key = "HKEY_CURRENT_USER\\software\\lanrera\\obnoto";
        /// <summary>
        /// This is read before any test changes it; null means the value or key was absent, and
        /// Dispose then deletes the value instead of restoring it.
        /// </summary>
        readonly object saved = Registry.GetValue(Key, "Path", null);

        public ObnoToStartTests()
        {
            string bin = Path.Combine(Run.Root, "004_obnoTo");
            File.Copy(Path.Combine(bin, "obnoto.ini"), Path.Combine(dir, "obnoto.ini"));
            File.Copy(Path.Combine(bin, "obnoto.sql"), Path.Combine(dir, "obnoto.sql"));
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = alt;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("software\\lanrera\\obnoto"))
            {
                if (saved == null) key.DeleteValue("Path", false); else key.SetValue("Path", saved);
            }
        }

        [Fact]
        public void StartCreatesDatabaseFoldersAndRegistryPath()
        {
            Program.vorbereiten();

            Assert.Equal(dir, Registry.GetValue(Key, "Path", null));
            foreach (string ordner in new[] { "log", "Incoming", "Converting", "Outgoing", "EDIin", "PDFout", "download" })
            {
                Assert.True(Directory.Exists(Path.Combine(dir, ordner)), ordner);
            }
            // The ini stores Windows-style paths, so the folder and the name are joined with a
            // backslash, not with Path.Combine.
            Assert.Equal(dir + "\\Converting", valneriomain.IniReadValue("path", "converting"));
            Assert.Equal("", File.ReadAllText(Path.Combine(dir, "as2out.csv")));
            using (var conn = new SQLiteConnection("Data Source=obnoto.sqlite"))
            {
                conn.Open();
                Assert.Equal(1L, new SQLiteCommand("SELECT count(*) FROM partner WHERE name = 'obnoToServer'", conn).ExecuteScalar());
                // A partner inserted with only its name shows the schema's defaults: name is
                // column 0, gln is empty and aktiv is 0.
                new SQLiteCommand("insert into partner (name) values ('wir')", conn).ExecuteNonQuery();
                SQLiteDataReader reader = new SQLiteCommand("SELECT * FROM partner WHERE name = 'wir'", conn).ExecuteReader();
                reader.Read();
                Assert.Equal("wir", reader.GetString(0));
                Assert.Equal("", reader.GetString(reader.GetOrdinal("gln")));
                Assert.Equal(0, reader.GetInt32(reader.GetOrdinal("aktiv")));
            }
        }

        [Fact]
        public void KeyThatDoesNotVerifyLeavesTheTrialAndIsSetAside()
        {
            // vorbereiten is not run here, so the log folder is made by hand.
            Directory.CreateDirectory("log");
            File.WriteAllText("license.key", "FIRMA;2;" + valneriomain.IniReadValue("as2", "as2id"));

            // Expected: typen stays the passed 4, the licensee is AS2MAILTESTUSER, lizensiert is
            // false, and license.key is moved to license.ungueltig.
            Program.checklicense("4");

            Assert.Equal("4", lizenz.typen);
            Assert.Equal("AS2MAILTESTUSER", lizenz.lizenznehmer);
            Assert.False(Program.lizensiert);
            Assert.False(File.Exists("license.key"));
            Assert.True(File.Exists("license.ungueltig"));
        }

        [Fact]
        public void CycleHandsDroppedFilesToOutgoingAndIncomingConversion()
        {
            Program.vorbereiten();
            File.WriteAllText(Path.Combine(dir, "Converting", "bestellung.asc"), "001Bestellung\r\n");
            File.WriteAllText(Path.Combine(dir, "Incoming", "orders.edi"), "UNA:+.? 'UNB+UNOC:3'");
            string typ = lizenz.typen;
            // typen is static, so it is restored in finally even if the cycle throws.
            lizenz.typen = "1"; // a licence that allows no conversion: each converter logs and returns
            try
            {
                Program.durchlauf();
            }
            finally
            {
                lizenz.typen = typ;
            }

            // Both messages show that each dropped file reached its converter.
            string log = File.ReadAllText(Path.Combine(dir, "log", "error.log"));
            Assert.Contains("keine ausgehende Konvertierung", log);
            Assert.Contains("keine eingehende Konvertierung", log);
        }
    }
}
