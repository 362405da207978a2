/*
 * Maps a requested font family and style to a TrueType file path: known families use their mapped
 * Liberation name, any other uses LiberationSans, and a DejaVu Sans face is tried when that file
 * is absent. The path goes into FontResolverInfo as the face name, which GetFont later reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Fonts;

namespace obnoTo
{
    /// <summary>
    /// PDFsharp 6 finds no system fonts outside Windows. This resolver takes them from Debian's
    /// fonts-liberation (Arial, Courier New and Times New Roman have their metric twins there),
    /// with DejaVu Sans (fonts-dejavu-core) where Liberation is not installed.
    /// </summary>
    class LinuxFontResolver : IFontResolver
    {
        private static readonly string[] ordner = { "/usr/share/fonts/truetype/liberation", "/usr/share/fonts/truetype/dejavu" };

        /// <summary>
        /// Case-insensitive, so "arial" also maps to LiberationSans.
        /// </summary>
        private static readonly Dictionary<string, string> ersatz = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Arial", "LiberationSans" }, { "Helvetica", "LiberationSans" },
            { "Courier New", "LiberationMono" }, { "Courier", "LiberationMono" },
            { "Times New Roman", "LiberationSerif" }, { "Times", "LiberationSerif" }
        };

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string name;
            if (!ersatz.TryGetValue(familyName, out name))
                name = "LiberationSans";
            // Example: "Courier New", bold and italic gives "LiberationMono-BoldItalic.ttf".
            string stil = isBold ? (isItalic ? "-BoldItalic" : "-Bold") : (isItalic ? "-Italic" : "-Regular");
            string datei = suche(name + stil + ".ttf");
            // DejaVu names styles differently: regular has no suffix ("DejaVuSans.ttf"), and
            // italic is "Oblique".
            if (datei == null)
                datei = suche("DejaVuSans" + (isBold ? (isItalic ? "-BoldOblique" : "-Bold") : (isItalic ? "-Oblique" : "")) + ".ttf");
            if (datei == null)
                throw new FileNotFoundException("Keine Schrift für " + familyName + " gefunden (Paket fonts-liberation oder fonts-dejavu-core)");
            return new FontResolverInfo(datei);
        }

        public byte[] GetFont(string faceName)
        {
            // faceName is the full path ResolveTypeface returned.
            return File.ReadAllBytes(faceName);
        }

        private static string suche(string dateiname)
        {
            // Folders are searched in array order, so a Liberation file wins over a DejaVu one.
            foreach (string o in ordner)
            {
                if (File.Exists(Path.Combine(o, dateiname)))
                    return Path.Combine(o, dateiname);
            }
            return null;
        }
    }
}
