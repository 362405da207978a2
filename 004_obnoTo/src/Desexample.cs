/*
 * Declares a class with no members except a constructor that does nothing.
 */
using System.Management;
using System.Security.Cryptography;

namespace obnoTo
{
    class Desexample
    {
        public Desexample()
        {
        }
    }
}
