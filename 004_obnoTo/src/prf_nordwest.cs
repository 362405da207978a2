using System;

namespace obnoTo
{
    class prf_nordwest
    {
        public static string[] einlesen(string profil)
        {
            throw new NotImplementedException("prf_nordwest.einlesen");
        }
    }
}
