/*
 * Runs the built calravel with a fresh update folder as its only argument and a fresh program
 * folder as working directory. It expects obnoTo.exe there to be overwritten with obnoto.neu,
 * protokoll.txt to log the start and the success, and the new program to be launched.
 */
using System.IO;
using Xunit;

namespace Tests
{
    public class CalravelTests
    {
        [Fact]
        public void ReplacesObnoToByTheUpdateLogsAndStartsIt()
        {
            string program = Run.TempDir(), update = Run.TempDir();
            File.WriteAllText(Path.Combine(program, "obnoTo.exe"), "old");
            // the new obnoTo.exe only leaves a mark that it was started
            File.WriteAllText(Path.Combine(update, "obnoto.neu"), "#!/bin/sh\necho started > \"$(dirname \"$0\")/started.txt\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(update, "obnoto.neu")).WaitForExit();

            Run.Program(Path.Combine(Run.Root, "003_calravel", "bin", "Debug", "calravel.exe"), update, program);

            Assert.Equal(File.ReadAllText(Path.Combine(update, "obnoto.neu")), File.ReadAllText(Path.Combine(program, "obnoTo.exe")));
            string log = File.ReadAllText(Path.Combine(update, "protokoll.txt"));
            Assert.StartsWith("Updatestart", log);
            Assert.Contains("obnoTo erfolgreich erneuert", log);
            // The launched script runs apart from calravel, so this polls up to 50 × 100 ms, about
            // five seconds, for its mark.
            for (int i = 0; i < 50 && !File.Exists(Path.Combine(program, "started.txt")); i++) System.Threading.Thread.Sleep(100);
            Assert.True(File.Exists(Path.Combine(program, "started.txt")));
        }
    }
}
