/*
 * Holds a fixed GUID naming the MSHTML command group.
 */
using System;

namespace Aldedor.COM
{
    internal class CommandGroup
    {
        public static Guid CGID_MSHTML = new Guid("de4ba900-59ca-11cf-9592-444553540000");
    }
}
