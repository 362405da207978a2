using System;

namespace obnoTo
{
    class prf_otto
    {
        public static string[] einlesen()
        {
            throw new NotImplementedException("prf_otto.einlesen");
        }
    }
}
