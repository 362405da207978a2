/*
 * Returns a fixed list of seven folder codes, one of which, 0415102, is shared with the
 * twenty-four-entry list.
 */
namespace obnoTo
{
    class prf_meinbusiness
    {
        public static string[] einlesen()
        {
            string[] ordner = new string[] { "0401026", "0402702", "0406004", "0408203", "0408302", "0409103", "0415102" };
            return ordner; 
        }
    }
}
