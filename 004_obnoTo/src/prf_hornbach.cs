using System;

namespace obnoTo
{
    class prf_hornbach
    {
        public static string[] einlesen()
        {
            throw new NotImplementedException("prf_hornbach.einlesen");
        }
    }
}
