/*
 * Supplies a fixed list of sixteen seven-digit folder codes.
 */
namespace obnoTo
{
    class prf_claas
    {
        public static string[] einlesen() {
            // The array is built anew on every call, so a caller's edits never carry over to the
            // next call.
            string[] ordner = new string[] { "0500104","0500302","0500404","0500702" ,"0500802","0502602","0504303","0503402" ,"0503602","0505102","0505202","0505303" ,"0506202","0506702","0506802","0001010" };
            return ordner; 
        }
    }
}
