namespace obnoTo
{
    /// <summary>
    /// The outside programs of the whitelist (table extwhitelist) that whitelist offers for a
    /// sender: added and deleted here.
    /// </summary>
    public class extwhitelist : namensliste
    {
        public extwhitelist()
            : base("extwhitelist", "extwhitelist", "software", "Software")
        {
        }
    }
}
