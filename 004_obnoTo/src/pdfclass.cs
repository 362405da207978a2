using System;

namespace obnoTo
{
    /// <summary>
    /// The PDF copy by mail and PDF encryption. Declared with the members their callers use;
    /// finished with the outgoing conversion issue.
    /// </summary>
    class pdfclass
    {
        public static void sendpdf(string belegnr, string empfaenger)
        {
            throw new NotImplementedException("pdfclass.sendpdf");
        }

        public static void encryptpdf(string datei)
        {
            throw new NotImplementedException("pdfclass.encryptpdf");
        }
    }
}
