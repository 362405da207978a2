/*
 * Holds a position and a value as two strings, with no checks on either.
 */
namespace WPF_Excel_Reader_Writer
{
    /// <summary>
    /// Class Spalte.
    /// </summary>
    public class Spalte
    {
        private string pos;
        private string wert;

        public string Pos { get => pos; set => pos = value; }
        public string Wert { get => wert; set => wert = value; }
    }
}
