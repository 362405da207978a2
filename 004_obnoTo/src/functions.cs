using System;

namespace obnoTo
{
    /// <summary>
    /// Shared helpers of the conversion and AS2 paths. Declared with the members their callers
    /// use; finished with the incoming conversion issue.
    /// </summary>
    class functions
    {
        public static bool convert = false;

        public static void fehlermail(string text, int art)
        {
            throw new NotImplementedException("functions.fehlermail");
        }

        public static void as2download()
        {
            throw new NotImplementedException("functions.as2download");
        }

        public static void startdl(string datei)
        {
            throw new NotImplementedException("functions.startdl");
        }
    }
}
