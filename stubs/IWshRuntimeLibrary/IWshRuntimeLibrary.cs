// Stand-in for the COM library IWshRuntimeLibrary (Windows Script Host Object Model), which
// Dienst.cs uses to write Windows shortcuts (.lnk). There is no Windows Script Host here: these are
// the members the code calls. Save writes the shortcut as a text file under its .lnk name: a desktop
// entry with the target, arguments and working directory. A .lnk keeps its link flags at bytes
// 0x14-0x17, and Dienst sets "run as administrator" by writing 0x22 (a '"') at byte 0x15: here that
// byte is the '-' that ends the first line, a comment.
using System;
using System.IO;
using System.Text;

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
            // Like WSH, it does not create a missing folder.
            File.WriteAllText(FullName,
                "# WshShortcut RunAs: -\n" +
                "[Desktop Entry]\n" +
                "Type=Application\n" +
                "Name=" + Path.GetFileNameWithoutExtension(FullName) + "\n" +
                "Exec=\"" + TargetPath + "\" " + Arguments + "\n" +
                "Path=" + WorkingDirectory + "\n", new UTF8Encoding(false));
        }
    }
}
