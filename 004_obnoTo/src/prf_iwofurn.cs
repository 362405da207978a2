/*
 * Returns a folder code list holding exactly one entry.
 */
namespace obnoTo
{
    class prf_iwofurn
    {
        public static string[] einlesen()
        {
            string[] ordner = new string[] { "0401035" };
            return ordner; 
        }
    }
}
