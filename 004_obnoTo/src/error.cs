using System;

namespace obnoTo
{
    /// <summary>
    /// Numbered errors (1, 200, 299, 300-306). Declared with the member its callers use; finished
    /// with the incoming conversion issue.
    /// </summary>
    class error
    {
        public static void fehler(int code, string text)
        {
            throw new NotImplementedException("error.fehler");
        }
    }
}
