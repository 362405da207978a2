using System;

namespace Tests
{
    // A test class that derives from this runs each test in a fresh working directory and goes
    // back to the one before when the test is done.
    public abstract class InTempDir : IDisposable
    {
        readonly string alt = Environment.CurrentDirectory;

        protected InTempDir()
        {
            Environment.CurrentDirectory = Run.TempDir();
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = alt;
        }
    }
}
