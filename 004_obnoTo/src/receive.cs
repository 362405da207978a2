using System;

namespace obnoTo
{
    /// <summary>
    /// Receiving side of AS2. Declared with the members its callers use; finished with the AS2
    /// issue.
    /// </summary>
    class receive
    {
        /// <summary>
        /// Called when a step ends (a sent or failed queue line, a converted incoming file):
        /// the background cycle (Program.durchlauf) goes on with its next pass at once.
        /// </summary>
        public static void start()
        {
            Program.anstoss.Set();
        }

        /// <summary>
        /// Returns the decrypted text, or "wrongcert".
        /// </summary>
        public static string Decryptx2(string text)
        {
            throw new NotImplementedException("receive.Decryptx2");
        }

        public static void statusok(string as2id)
        {
            throw new NotImplementedException("receive.statusok");
        }
    }
}
