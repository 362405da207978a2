using System;
using System.Collections.Generic;

namespace obnoTo
{
    /// <summary>
    /// A mail through the Windows mail client (Simple MAPI). Declared with the members showData
    /// uses; finished with the messages issue.
    /// </summary>
    public class MAPI
    {
        private List<string> anhaenge = new List<string>();
        private List<string> empfaenger = new List<string>();

        public void AddAttachment(string datei)
        {
            anhaenge.Add(datei);
        }

        public void AddRecipientTo(string adresse)
        {
            empfaenger.Add(adresse);
        }

        public void SendMailPopup(string betreff, string text)
        {
            throw new NotImplementedException("MAPI.SendMailPopup");
        }

        public void SendMailDirect(string betreff, string text)
        {
            throw new NotImplementedException("MAPI.SendMailDirect");
        }
    }
}
