using System;

namespace obnoTo
{
    /// <summary>
    /// Receiving side of AS2. Declared with the members its callers use; finished with the AS2
    /// issue.
    /// </summary>
    class receive
    {
        public static void start()
        {
            throw new NotImplementedException("receive.start");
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
