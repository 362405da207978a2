using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using WPF_Excel_Reader_Writer;
using Xunit;

namespace Tests
{
    // 005: DataAccess and IniConf, the parts that touch no WPF type (MainWindow cannot load under
    // Mono). Both read from the working directory, so every test runs in a fresh one.
    public class WpfCatalogueTests : InTempDir
    {
        static SQLiteConnection ArtList()
        {
            var conn = new SQLiteConnection("Data Source=" + Environment.CurrentDirectory + @"\ArtList.sqlite");
            conn.Open();
            return conn;
        }

        static void Ausfuehren(SQLiteConnection conn, string sql, params object[] werte)
        {
            var cmd = new SQLiteCommand(sql, conn);
            foreach (object wert in werte)
                cmd.Parameters.AddWithValue("@p" + cmd.Parameters.Count, wert);
            cmd.ExecuteNonQuery();
        }

        // A catalogue stored the way MainWindow.FileLoad stores it, with the shipped ArtList.sql:
        // header lines under id 1, every article under its Cou with the same Pos names in the same
        // order, empty where it has no value.
        static void KatalogSpeichern()
        {
            string[] kopf = { "00R", "4000001000005", "001", "Pricat", "043_1", "4000001000005", "043_2", "Lieferant GmbH", "045", "DE123456789" };
            string[] spalten = { "068", "072_1_1", "072_2_1", "072_2_2", "072_2_3", "073", "091_1" };
            string[][] artikel =
            {
                new[] { "4711", "Schraube M4 x 20", "10005", "verzinkt", "DIN 933", "PCE", "1,25" },
                new[] { "4712", "Mutter M4", "", "", "", "PCE", "0,10" },
                new[] { "4713", "Scheibe M5", "", "", "", "PCE", "0,05" },
            };
            string bin = Path.GetDirectoryName(new Uri(typeof(WpfCatalogueTests).Assembly.CodeBase).LocalPath);
            using (var conn = ArtList())
            {
                Ausfuehren(conn, File.ReadAllText(Path.Combine(bin, "ArtList.sql")));
                for (int i = 0; i < kopf.Length; i += 2)
                    Ausfuehren(conn, "Insert into ArtListKopf (id, Pos, value) values (?, ?, ?)", 1, kopf[i], kopf[i + 1]);
                for (int cou = 1; cou <= artikel.Length; cou++)
                    for (int s = 0; s < spalten.Length; s++)
                        Ausfuehren(conn, "Insert into ArtListPos (id, Cou, Spalte, Pos, value) values (?, ?, ?, ?, ?)", 1, cou, s + 1, spalten[s], artikel[cou - 1][s]);
            }
        }

        [Fact]
        public void Katalog_wird_artikelweise_gelesen()
        {
            KatalogSpeichern();
            var objDs = new DataAccess();

            var pose = objDs.GetDataFormExcelAsync();

            Assert.Equal(new[] { "4711", "4712", "4713" }, pose.Select(p => p.p068));
            Assert.Equal("Mutter M4", pose[1].p072_1_1);
            Assert.Equal("PCE", pose[1].p073);
            Assert.Equal("0,10", pose[1].p091_1);
            Assert.All(pose, p => Assert.Equal(1, p.id));
            Assert.All(pose, p => Assert.False(p.sel));
        }

        // The last article has a field more than the first; a match carries its header id.
        [Fact]
        public void Suche_verlangt_beide_Texte_in_einem_Artikel()
        {
            KatalogSpeichern();
            using (var conn = ArtList())
                Ausfuehren(conn, "Insert into ArtListPos (id, Cou, Spalte, Pos, value) values (1, 3, 8, '091_2', '0,04')");
            var objDs = new DataAccess();

            objDs.GetDataFormPosLstAsync();
            var pose = objDs.GetDataFormSearchAsync("M4", "verzinkt");

            Assert.Equal(new[] { "4711" }, pose.Select(p => p.p068));
            Assert.Equal(1, pose.Single().id);
        }

        // 072_2_3 was matched as a second 072_3_3, so the third field of the second 072 line was lost.
        [Fact]
        public void Dritte_Angabe_der_zweiten_Textzeile_kommt_an()
        {
            KatalogSpeichern();
            var objDs = new DataAccess();

            Assert.Equal("DIN 933", objDs.GetDataFormExcelAsync()[0].p072_2_3);
            objDs.Pose.Clear();
            objDs.GetDataFormPosLstAsync();
            Assert.Equal("DIN 933", objDs.GetDataFormSearchAsync("4711", "")[0].p072_2_3);
        }

        // A reader left open kept ArtList.sqlite locked, so loading the next catalogue failed.
        [Fact]
        public void Nach_Lesen_und_Suchen_laesst_sich_der_Katalog_ersetzen()
        {
            KatalogSpeichern();
            var objDs = new DataAccess();
            objDs.GetDataFormExcelAsync();
            objDs.GetDataFormPosLstAsync();
            objDs.GetDataFormSearchAsync("M4", "");

            using (var conn = ArtList())
                Ausfuehren(conn, "Delete from ArtListKopf; Delete from ArtListPos");
        }

        [Fact]
        public void Kopf_liefert_die_Angaben_fuer_die_Bestellung()
        {
            KatalogSpeichern();
            var objDs = new DataAccess();

            var kopfe = objDs.GetDataFormKopfAsync();

            Assert.Single(kopfe);
            Assert.Same(kopfe[0], objDs.Kopfe1[0]);
            Assert.Equal("4000001000005", objDs.Kopfe1[0].p00R);
            Assert.Equal("4000001000005", objDs.Kopfe1[0].p043_1);
            Assert.Equal("Lieferant GmbH", objDs.Kopfe1[0].p043_2);
            Assert.Equal("DE123456789", objDs.Kopfe1[0].p045);
        }

        [Fact]
        public void IniConf_liest_gln_und_vatid()
        {
            File.WriteAllText("obnoTo.ini", "[obnoTo]\ngln=4000009000001\nvatid=DE999999999\n");

            var eb = new IniConf();

            Assert.Equal("4000009000001", eb.GLN);
            Assert.Equal("DE999999999", eb.UST);
        }

        [Fact]
        public void IniConf_ohne_Datei_bleibt_leer()
        {
            var eb = new IniConf();

            Assert.Equal("", eb.GLN);
            Assert.Equal("", eb.UST);
        }
    }
}
