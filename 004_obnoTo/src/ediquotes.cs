using System;

namespace obnoTo
{
    /// <summary>
    /// Maps line prefixes of the in-house file to EDIFACT QUOTES segments, like the other edi*
    /// converters. Declared with the member valneriomain uses; finished with the outgoing
    /// conversion issue.
    /// </summary>
    class ediquotes
    {
        public static string convert(string line)
        {
            throw new NotImplementedException("ediquotes.convert");
        }
    }
}
