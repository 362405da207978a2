using System;

namespace obnoTo
{
    class prf_obi
    {
        public static string[] einlesen(string profil)
        {
            throw new NotImplementedException("prf_obi.einlesen");
        }
    }
}
