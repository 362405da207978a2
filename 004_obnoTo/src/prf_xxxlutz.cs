/*
 * Returns an empty folder code list.
 */
namespace obnoTo
{
    class prf_xxxlutz
    { 

        public static string[] einlesen()
        {
            // The array is empty rather than null, so callers can loop over it without a null
            // check.
            string[] ordner = new string[] {  };

            return ordner; 
        }
    }
}
