namespace obnoTo
{
    /// <summary>
    /// Maps the numbered records of the in-house file to EDIFACT REQOTE segments (request for
    /// quote, BGM 311): the records of ediordrsp, with the REQOTE option codes (00...) of prfdaten.
    /// </summary>
    class edireqote
    {
        public static string convert(string line)
        {
            return ediordrsp.umsetzen(line, "00");
        }
    }
}
