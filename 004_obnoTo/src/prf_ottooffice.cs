namespace obnoTo
{
    class prf_ottooffice
    {
        public static string[] einlesen(string profil)
        {
            // The codes valneriomain's OTTOOFFICE step rests on: the order's TAX segment leaves the
            // mark MOA051 (0105102), record 151 collects the MOA+150 amounts (0115102) that replace
            // it, and the total goes out as MOA+79 with currency (0114502).
            string[] ordner = new string[] { "0105102", "0114502", "0115102" };
            return ordner;
        }
    }
}
