namespace obnoTo
{
    /// <summary>
    /// The licence the program runs under, filled by Program.checklicense from license.key.
    /// Without a valid key it is the trial the code names: licensee AS2MAILTESTUSER (senden
    /// sends only to the own mailbox "wir" and the vendor server) with type "4", the type the
    /// code gives the AS2MAIL licensee and the obnoTo set-up (showData, mdnfunc.load).
    /// typen "1" allows no conversion, "3", "5" and "6" no outgoing conversion (AS2mailer),
    /// "5" and "6" are the beta with mail, "7" queues through the clearing folder.
    /// </summary>
    class lizenz
    {
        public static string typen = "4";
        public static string lizenznehmer = "AS2MAILTESTUSER";
    }
}
