using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Data.SQLite;
using Microsoft.Win32;


namespace WPF_Excel_Reader_Writer
{
    /// <summary>
    /// Article catalogue: shows the articles stored in ArtList.sqlite, searches them and hands the
    /// selected ones to the cart (Form3).
    /// </summary>
    public partial class MainWindow : Window
    {
        public DataAccess objDs = new DataAccess();

        /// <summary>
        /// Trial flag read by Form3: while it is true, Bestellen and Anfrage refuse. This build is
        /// the test version, and nothing sets the flag to false.
        /// </summary>
        public bool test_version = true;

        /// <summary>
        /// Codes whose value is split at ';' into numbered fields (043_1, 091_2, ...), the way
        /// DataAccess names them. 072 repeats within an article and is numbered by occurrence and
        /// field (072_2_1 is field 1 of the second 072 line).
        /// </summary>
        String[] felder = { "028", "043", "069", "076", "077", "079", "080", "091", "095", "097" };

        public MainWindow()
        {
            InitializeComponent();
            ArtList().Close();
            dgPos.ItemsSource = objDs.Pose;
            aktualiesieren();
        }

        /// <summary>
        /// Opens ArtList.sqlite where DataAccess looks for it and creates its tables if missing.
        /// </summary>
        SQLiteConnection ArtList()
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + System.Environment.CurrentDirectory + @"\ArtList.sqlite");
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "ArtList.sql"), conn);
            cmd.ExecuteNonQuery();
            return conn;
        }

        public void FileDelete()
        {
            SQLiteConnection conn = ArtList();
            SQLiteCommand cmd = new SQLiteCommand("Delete from ArtListKopf; Delete from ArtListPos", conn);
            cmd.ExecuteNonQuery();
            conn.Close();
        }

        /// <summary>
        /// Stores a catalogue .asc file under a new header id. Lines before the first 068 are the
        /// header (ArtListKopf); each 068 opens an article (ArtListPos, Cou 1, 2, ...). DataAccess
        /// maps values to Pos names by row position, so every article gets a row for every Pos name
        /// of the file, in the same order, with an empty value where it has none.
        /// </summary>
        public void FileLoad(String datei)
        {
            List<String> spalten = new List<String>();
            List<Dictionary<String, String>> artikel = new List<Dictionary<String, String>>();
            int anz072 = 0;

            SQLiteConnection conn = ArtList();
            SQLiteTransaction tr = conn.BeginTransaction();
            SQLiteCommand cmd = new SQLiteCommand("Select ifnull(max(id), 0) + 1 from ArtListKopf", conn, tr);
            long id = Convert.ToInt64(cmd.ExecuteScalar());

            foreach (String line in File.ReadAllLines(datei, Encoding.Default))
            {
                if (line.Length < 3)
                    continue;
                String code = line.Substring(0, 3);
                String nummer = code;
                if (code == "068")
                {
                    artikel.Add(new Dictionary<String, String>());
                    anz072 = 0;
                }
                if (code == "072")
                {
                    anz072++;
                    nummer = code + "_" + anz072;
                }
                bool geteilt = code == "072" || felder.Contains(code);
                String[] werte = geteilt ? line.Substring(3).Split(';') : new String[] { line.Substring(3) };
                for (int i = 0; i < werte.Length; i++)
                {
                    String pos = geteilt ? nummer + "_" + (i + 1) : code;
                    if (artikel.Count == 0)
                    {
                        cmd = new SQLiteCommand("Insert into ArtListKopf (id, Pos, value) values (?, ?, ?)", conn, tr);
                        cmd.Parameters.AddWithValue("@Id", id);
                        cmd.Parameters.AddWithValue("@Pos", pos);
                        cmd.Parameters.AddWithValue("@Value", werte[i]);
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        if (!spalten.Contains(pos))
                            spalten.Add(pos);
                        artikel[artikel.Count - 1][pos] = werte[i];
                    }
                }
            }

            for (int cou = 1; cou <= artikel.Count; cou++)
            {
                for (int spalte = 0; spalte < spalten.Count; spalte++)
                {
                    String wert = "";
                    artikel[cou - 1].TryGetValue(spalten[spalte], out wert);
                    cmd = new SQLiteCommand("Insert into ArtListPos (id, Cou, Spalte, Pos, value) values (?, ?, ?, ?, ?)", conn, tr);
                    cmd.Parameters.AddWithValue("@Id", id);
                    cmd.Parameters.AddWithValue("@Cou", cou);
                    cmd.Parameters.AddWithValue("@Spalte", spalte + 1);
                    cmd.Parameters.AddWithValue("@Pos", spalten[spalte]);
                    cmd.Parameters.AddWithValue("@Value", wert ?? "");
                    cmd.ExecuteNonQuery();
                }
            }
            tr.Commit();
            conn.Close();
        }

        /// <summary>
        /// Reloads the grid with every stored article; Pose is cleared first because DataAccess
        /// only appends to it.
        /// </summary>
        public void aktualiesieren()
        {
            objDs.Pose.Clear();
            objDs.GetDataFormExcelAsync();
        }

        private void Laden_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".asc";
            openFileDialog.Filter = "VALNERIO (.asc)|*.asc";

            if (openFileDialog.ShowDialog() == true)
            {
                FileDelete();
                FileLoad(openFileDialog.FileName);
                aktualiesieren();
            }
        }

        /// <summary>
        /// Shows the articles that contain both texts; the search needs PosLst filled first.
        /// </summary>
        private void Suchen_Click(object sender, RoutedEventArgs e)
        {
            objDs.Pose.Clear();
            objDs.GetDataFormPosLstAsync();
            objDs.GetDataFormSearchAsync(suche1.Text, suche2.Text);
        }

        /// <summary>
        /// Puts one cart row per selected article into ware and opens the cart with it.
        /// </summary>
        private void Warenkorb_Click(object sender, RoutedEventArgs e)
        {
            objDs.ware.Clear();
            foreach (Position position in objDs.Pose)
            {
                if (position.sel)
                {
                    objDs.ware.Add(new Warenkorb
                    {
                        ArtikelNr = position.p068,
                        Artikelbezeichnung = position.p072_1_1,
                        Packeinheit = position.p073,
                        Preis = position.p091_1
                    });
                }
            }
            Form3 form3 = new Form3(this);
            form3.dgWare.ItemsSource = objDs.GetDataFormWare();
            form3.Show();
        }

        private void Form4_Click(object sender, RoutedEventArgs e)
        {
            Form4 form4 = new Form4();
            form4.Show();
        }
    }
}
