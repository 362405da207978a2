using System;
using System.Data.SQLite;
using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace obnoTo
{
    /// <summary>
    /// Receiving side of AS2.
    /// </summary>
    class receive
    {
        /// <summary>
        /// Called when a step ends (a sent or failed queue line, a converted incoming file):
        /// the background cycle (Program.durchlauf) goes on with its next pass at once.
        /// </summary>
        public static void start()
        {
            Program.anstoss.Set();
        }

        /// <summary>
        /// Returns the decrypted text, or "wrongcert".
        /// </summary>
        public static string Decryptx2(string text)
        {
            Encoding enc = Encoding.GetEncoding(28591);
            byte[] daten;
            try
            {
                // S/MIME: base64 below the MIME headers
                string inhalt = text.Trim().Replace("\r\n", "\n");
                daten = Convert.FromBase64String(inhalt.Contains("\n\n") ? inhalt.Substring(inhalt.IndexOf("\n\n")) : inhalt);
            }
            catch (FormatException)
            {
                // AS2 body as sent by senden: the enveloped data as binary
                daten = enc.GetBytes(text);
            }
            try
            {
                X509Certificate2 mycert = new X509Certificate2(valneriomain.IniReadValue("path", "cert2"), valneriomain.IniReadValue("general", "passwd"), X509KeyStorageFlags.Exportable);
                EnvelopedCms envelopedCms = new EnvelopedCms();
                envelopedCms.Decode(daten);
                envelopedCms.Decrypt(new X509Certificate2Collection(mycert));
                return enc.GetString(envelopedCms.ContentInfo.Content);
            }
            catch (Exception)
            {
                return "wrongcert";
            }
        }

        /// <summary>
        /// Tells the partner its state here (aktiv): a file "status.txt" holding it goes to the
        /// partner through as2out.csv; the partner's mdnfunc.build reads it (9 or else 1).
        /// </summary>
        public static void statusok(string as2id)
        {
            string name = "";
            string aktiv = "";
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite"))
            {
                conn.Open();
                SQLiteCommand command = new SQLiteCommand("SELECT * FROM partner WHERE as2id = @as2id OR name = @as2id", conn);
                command.Parameters.AddWithValue("@as2id", as2id.Trim());
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        name = reader.GetString(reader.GetOrdinal("name"));
                        aktiv = reader.GetInt32(reader.GetOrdinal("aktiv")).ToString();
                    }
                }
            }
            if (name.Equals(""))
            {
                return;
            }
            File.WriteAllText(Environment.CurrentDirectory + "\\status.txt", aktiv + "\r\n", Encoding.Default);
            using (StreamWriter as2out = new StreamWriter(Environment.CurrentDirectory + "\\as2out.csv", true, Encoding.Default))
            {
                as2out.WriteLine(Environment.CurrentDirectory + "\\status.txt;" + name + ";");
            }
        }
    }
}
