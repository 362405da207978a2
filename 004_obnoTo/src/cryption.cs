/*
 * Encrypts and decrypts whole files with Rijndael, streaming them a byte at a time through a
 * CryptoStream. Both methods use the UTF-8 bytes of one string as both key and IV, so a file
 * decrypts only with the same string it was encrypted with. Exceptions are appended to
 * log\error.log in the current directory instead of reaching the caller.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace obnoTo
{
    class cryption
    {
        public static void encryptFile(String inputFile, String outputFile, String skey)
        {
            try
            {
                using (RijndaelManaged rmCrypto = new RijndaelManaged())
                {
                    // With the default 128-bit block the IV must be 16 bytes and the key 16, 24 or
                    // 32, so only a string of exactly 16 UTF-8 bytes passes CreateEncryptor; other
                    // lengths throw and get logged.
                    byte[] key =
                        System.Text.Encoding.UTF8.GetBytes(skey);
                    byte[] IV =
                    System.Text.Encoding.UTF8.GetBytes(skey);

                    using (FileStream fsOutput = new FileStream(outputFile, FileMode.Create))
                    {
                        // Disposing the CryptoStream before fsOutput writes the final padded block
                        // while the file is still open.
                        using (ICryptoTransform encryptor = rmCrypto.CreateEncryptor(key, IV))
                        using (CryptoStream cs = new CryptoStream(fsOutput,
                            encryptor,
                        CryptoStreamMode.Write))
                        {
                            // The output file is created before the input is opened, so a missing
                            // input still leaves an output file.
                            using (FileStream fsInput = new FileStream(inputFile, FileMode.Open))
                            {
                                int data;
                                while ((data = fsInput.ReadByte()) != -1)
                                    cs.WriteByte((byte)data);
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                StreamWriter sw = new StreamWriter(Environment.CurrentDirectory + "\\log\\error.log", true, System.Text.Encoding.Default);
                sw.WriteLine(ex.ToString());
                sw.Close();
            }
        }

        public static void decryptFile(String inputFile, String outputFile, String skey)
        {
            try
            {
                using (RijndaelManaged rmCrypto = new RijndaelManaged())
                {
                    byte[] key =
                        System.Text.Encoding.UTF8.GetBytes(skey);

                    byte[] IV =
                    System.Text.Encoding.UTF8.GetBytes(skey);

                    using (FileStream fsInput = new FileStream(inputFile,
                    FileMode.Open))
                    using (FileStream fsOutput = new FileStream(outputFile,
                    FileMode.Create))
                    using (ICryptoTransform decryptor = rmCrypto.CreateDecryptor(key, IV))
                    using (CryptoStream cs = new CryptoStream(fsInput,
                        decryptor,
                    CryptoStreamMode.Read))
                    {
                        int data;
                        // A wrong key usually fails the padding check on the last block, after
                        // earlier bytes are already in the output file.
                        while ((data = cs.ReadByte()) != -1)
                            fsOutput.WriteByte((byte)data);
                    }
                }
            }
            catch (Exception ex)
            {
                StreamWriter sw = new StreamWriter(Environment.CurrentDirectory + "\\log\\error.log", true, System.Text.Encoding.Default);
                sw.WriteLine(ex.ToString());
                sw.Close();
            }
        }
    }
}
