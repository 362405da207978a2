/*
 * Returns a fixed list of eight seven-digit folder codes from one static method.
 */
namespace obnoTo
{
    class prf_sellout
    { 
        public static string[] einlesen()
        {
            string[] ordner = new string[] { "0500199","0500403","0503599","0503699","0503799","0507199", "0507202", "0508499" };
            return ordner; 
        }
    }
}
