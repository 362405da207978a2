/*
 * Plain data holder for one basket row, where each property reads and writes its own backing field
 * with no conversion or validation.
 */
namespace WPF_Excel_Reader_Writer
{
    using System.Data.OleDb;
    using System.Windows;
    using System.Data.SQLite;
    using System.Windows.Controls;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.Hosting;
    using Microsoft.Win32;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// Class Warenkorb.
    /// Ein Objekt "Warenkorb" beschreibt eine Zeile des Warenkorbs.
    /// </summary>
    public class Warenkorb
    {
        /// <summary>
        /// Nullable, so a row can exist without an Id; it stays null until a caller sets one.
        /// </summary>
        private long? id;
        private string artikelNr;
        private string artikelbezeichnung;
        private string packeinheit;
        /// <summary>
        /// Price, quantity and amount are kept as text, and this class never computes Betrag from
        /// Preis and Menge, so nothing here keeps them consistent.
        /// </summary>
        private string preis;
        private string menge;
        private string betrag;
        private string lieferdatum;
        public long? Id { get => id; set => id = value; }
        public string ArtikelNr { get => artikelNr; set => artikelNr = value; }
        public string Artikelbezeichnung { get => artikelbezeichnung; set => artikelbezeichnung = value; }
        public string Packeinheit { get => packeinheit; set => packeinheit = value; }
        public string Preis { get => preis; set => preis = value; }
        public string Menge { get => menge; set => menge = value; }
        public string Betrag { get => betrag; set => betrag = value; }
        public string Lieferdatum { get => lieferdatum; set => lieferdatum = value; }
    }
}
