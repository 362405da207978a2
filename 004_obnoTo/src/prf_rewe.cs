/*
 * Returns a fixed list of three folder codes, rebuilt on each call.
 */
namespace obnoTo
{
    class prf_rewe
    { 
        public static string[] einlesen(string profil)
        {
            string[] ordner = new string[] { "0106803","0107002","0107103" };

            return ordner; 
        }
    }
}
