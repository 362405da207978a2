namespace obnoTo
{
    class prf_hornbach
    {
        public static string[] einlesen()
        {
            // No option of this partner is known to the converters: the messages go out in the
            // EANCOM defaults. A HORNBACH.prf file beside the program takes precedence over this list.
            string[] ordner = new string[] { };
            return ordner;
        }
    }
}
