namespace obnoTo
{
    /// <summary>
    /// The licence the program runs under. Filled by the licence check (start issue); until then
    /// it is the trial the code names.
    /// </summary>
    class lizenz
    {
        public static string typen = "";
        public static string lizenznehmer = "AS2MAILTESTUSER";
    }
}
