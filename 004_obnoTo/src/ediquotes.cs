namespace obnoTo
{
    /// <summary>
    /// Maps the numbered records of the in-house file to EDIFACT QUOTES segments (offer, BGM 310):
    /// the records of ediordrsp, with the QUOTES option codes (02...) of prfdaten.
    /// </summary>
    class ediquotes
    {
        public static string convert(string line)
        {
            return ediordrsp.umsetzen(line, "02");
        }
    }
}
