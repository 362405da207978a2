using System;

namespace obnoTo
{
    class prf_ottooffice
    {
        public static string[] einlesen(string profil)
        {
            throw new NotImplementedException("prf_ottooffice.einlesen");
        }
    }
}
