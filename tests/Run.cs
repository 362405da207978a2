/*
 * Test helpers: Root locates the repository from the test assembly, Program runs a built
 * executable and returns its output, and TempDir makes a new empty folder.
 */
using System.Diagnostics;
using System.IO;

namespace Tests
{
    // Starts a built program the way its users do: mono with MONO_IOMAP=all, in a given folder.
    static class Run
    {
        /// <summary>
        /// This is three levels above the test assembly's folder; for example, an assembly in
        /// tests/bin/Debug gives the folder that holds tests.
        /// </summary>
        public static string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(Run).Assembly.CodeBase).LocalPath), "..", "..", ".."));

        public static string Program(string exe, string args, string dir, string stdin = "")
        {
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                WorkingDirectory = dir, UseShellExecute = false,
                RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Puts stubs/openssl ahead of the inherited PATH, so a program calling openssl finds
            // that one first.
            info.EnvironmentVariables["PATH"] = Path.Combine(Root, "stubs", "openssl") + ":" + info.EnvironmentVariables["PATH"];
            using (var process = System.Diagnostics.Process.Start(info))
            {
                process.StandardInput.Write(stdin);
                process.StandardInput.Close();
                // stdin is closed first so the program sees the end of input; stdout is read fully
                // before stderr, so the two are returned one after the other, not interleaved.
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
