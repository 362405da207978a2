// Stand-in for the COM library IWshRuntimeLibrary (Windows Script Host Object Model), which
// Dienst.cs uses to write Windows shortcuts (.lnk). There is no Windows Script Host here: these are
// the members the code calls. Saving a shortcut is not done yet (issue 12 does it).
using System;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        string Arguments { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    class WshShortcut : IWshShortcut
    {
        public string FullName;
        public string TargetPath { get; set; }
        public string WorkingDirectory { get; set; }
        public string Arguments { get; set; }

        public WshShortcut(string fullName)
        {
            FullName = fullName;
        }

        public void Save()
        {
            throw new NotImplementedException("IWshRuntimeLibrary stand-in: shortcut not written");
        }
    }
}
