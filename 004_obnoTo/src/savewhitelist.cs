namespace obnoTo
{
    /// <summary>
    /// The save configurations of the whitelist (table savewhitelist) that whitelist offers for
    /// "speichern": added and deleted here.
    /// </summary>
    public class savewhitelist : namensliste
    {
        public savewhitelist()
            : base("savewhitelist", "savewhitelist", "description", "Speicherkonfigurationen")
        {
        }
    }
}
