namespace obnoTo
{
    /// <summary>
    /// The mail texts of the whitelist (table Mailtext) that whitelist offers for a sender: added
    /// and deleted here.
    /// </summary>
    public class mailtext : namensliste
    {
        public mailtext()
            : base("mailtext", "Mailtext", "bezeichnung", "Mailtexte")
        {
        }
    }
}
