using System;

namespace obnoTo
{
    /// <summary>
    /// Turns BCKEDI files and files whose first line starts with 100 into in-house files.
    /// Declared with the members valneriomain uses; finished with the outgoing conversion issue.
    /// </summary>
    class zuc2asc
    {
        public static void start(string data)
        {
            throw new NotImplementedException("zuc2asc.start");
        }

        public static void edidesadv(string data)
        {
            throw new NotImplementedException("zuc2asc.edidesadv");
        }
    }
}
