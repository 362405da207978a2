/*
 * Returns a fixed list of seventeen folder codes from one static method.
 */
namespace obnoTo
{
    class prf_porta
    {
        public static string[] einlesen()
        {
            // Entries come back in the order written here, not sorted.
            string[] ordner = new string[] { "0301200", "0303000", "0303300", "0306000", "0306300", "0306500", "0307202", "0308600", "0308700", "0310300", "0309104", "0314500", "0314800", "0314900", "0315000", "0315100" ,"0401010"};
            return ordner;
        }
    }
}
