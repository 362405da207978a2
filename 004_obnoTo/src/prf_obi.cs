namespace obnoTo
{
    class prf_obi
    {
        public static string[] einlesen(string profil)
        {
            // No option of this partner is known to the converters: the messages go out in the
            // EANCOM defaults, whatever variant profil names. A profil.prf file beside the program
            // takes precedence over this list.
            string[] ordner = new string[] { };
            return ordner;
        }
    }
}
