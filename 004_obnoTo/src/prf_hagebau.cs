/*
 * Returns a fixed list of twenty-four seven-digit folder codes from one static method.
 */
namespace obnoTo
{
    class prf_hagebau
    { 
        public static string[] einlesen()
        {
            // The code 0415102 also appears in the seven-entry list elsewhere in this namespace.
            string[] ordner = new string[] { "0301903", "0302102", "0302302", "0302403", 
"0302802", "0303103", "0304302", "0304603", "0400103", "0401011", "0404103", "0405703", "0406003", "0406103", "0407202", "0408102", "0408202", "0408502", "0408603", "0409102", "0410202", "0414502", "0415102", "0499901" };
            return ordner; 
        }
    }
}
