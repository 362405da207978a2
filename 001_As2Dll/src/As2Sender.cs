/*
 * Signs files with OpenSSL and posts them as AS2 messages over HTTP, one for each line of
 * as2out.csv, and logs each server reply to as2proto.txt. Each line's semicolon fields give an ID,
 * subject, AS2-From, AS2-To, file path and target URL. For each line, Execute runs openssl to
 * produce mail_neu.msg. The MIME headers of that file are then split from its body, and the body
 * is sent with the Content-Type header found there. The console waits for Enter before the run
 * starts and after each message.
 */
namespace As2Dll
{
	public  class As2Sender
	{

		private static void  Main()
		{
			string[] fields = null;
			string currentDirectory = System.Environment.CurrentDirectory;
			// The log is deleted first, so the append-mode writer below starts each run with an
			// empty file.
			string protocolPath = currentDirectory + "\\as2proto.txt";
			if (System.IO.File.Exists(protocolPath))
			{
				System.IO.File.Delete(protocolPath);
			}
			System.IO.StreamWriter protocolWriter = new System.IO.StreamWriter(protocolPath, true, System.Text.Encoding.Default);
			System.Text.Encoding latin1 = System.Text.Encoding.GetEncoding("ISO-8859-1");
			System.IO.FileStream logStream = new System.IO.FileStream(currentDirectory + "\\protokoll.txt", System.IO.FileMode.Create);
			System.Console.ReadLine();
			try
			{
				System.IO.FileStream inputStream = new System.IO.FileStream(currentDirectory + "\\as2out.csv", System.IO.FileMode.Open, System.IO.FileAccess.Read);
				int inputLength = (int)inputStream.Length;
				var inputBytes = new byte[inputLength];
				// The number of bytes actually read replaces the requested length.
				inputLength = inputStream.Read(inputBytes, 0, inputLength);
				inputStream.Close();
				string inputText = latin1.GetString(inputBytes);
				// Only '\n' is split on, so a "\r\n" file leaves '\r' at the end of field 5, the
				// last field of each line.
				string[] lines = inputText.Split(new char[1] {'\n'});
				for (int lineIndex = 0; lineIndex <= lines.GetUpperBound(0); lineIndex++)
				{
					fields = lines[lineIndex].Split(new char[1] {';'});
					protocolWriter.WriteLine("ID-Nr. " + fields[0] + ": Antwort von " + fields[2] + " mit Betreff " + fields[1] + " und Datei " + fields[4]);
					// The old output is deleted first, so the read below can only find what this
					// openssl run produced.
					System.IO.File.Delete(currentDirectory + "\\mail_neu.msg");
					// Quotes are removed from the path because the command line adds its own
					// quotes around it.
					Execute("openssl.exe", "smime -sign -in \"" + fields[4].Replace("\"", "") + "\" -text -out mail_neu.msg -signer sender2.pem");
					string messageText = "";
					System.IO.FileStream messageStream = new System.IO.FileStream(currentDirectory + "\\mail_neu.msg", System.IO.FileMode.Open, System.IO.FileAccess.Read);
					int messageLength = (int)messageStream.Length;
					var messageBytes = new byte[messageLength];
					messageLength = messageStream.Read(messageBytes, 0, messageLength);
					messageStream.Close();
					messageText = latin1.GetString(messageBytes);
					int boundaryIndex = messageText.IndexOf("boundary", 0);
					System.Console.WriteLine(boundaryIndex.ToString());
					System.Console.WriteLine("inahlt" + messageText);
					string contentType = null;
					int bodyStart = 0;
					// Header lines are read until the first empty line, so bodyStart ends up just
					// past the blank line. For example, "Content-Type: multipart/signed;
					// x\r\n\r\nBODY" gives contentType "multipart/signed; x" and a body of "BODY".
					// If no newline is found, the body is whatever follows the last full line.
					while (bodyStart < messageText.Length)
					{
						int lineEnd = messageText.IndexOf('\n', bodyStart);
						if (lineEnd < 0)
						{
							break;
						}
						string headerLine = messageText.Substring(bodyStart, lineEnd - bodyStart).TrimEnd('\r');
						bodyStart = lineEnd + 1;
						if (headerLine.Length == 0)
						{
							break;
						}
						if (headerLine.StartsWith("Content-Type:", System.StringComparison.OrdinalIgnoreCase))
						{
							// The value 13 is the length of "Content-Type:".
							contentType = headerLine.Substring(13).Trim();
						}
					}
					// Only the body is posted, since its headers travel as HTTP headers instead.
					var requestBytes = latin1.GetBytes(messageText.Substring(bodyStart));
					System.Net.WebRequest request = System.Net.WebRequest.Create(fields[5]);
					request.Credentials = System.Net.CredentialCache.DefaultCredentials;
					((System.Net.HttpWebRequest)request).UserAgent = "Test Client";
					request.Method = "POST";
					request.ContentType = contentType;
					request.Headers.Add("Subject: " + fields[1]);
					request.Headers.Add("Message-ID: <" + System.DateTime.Today.ToString("ddMMyyyy") + "-" + new System.Random().Next().ToString() + "@5468764321_Test>");
					request.Headers.Add("Mime-Version: 1.0");
					request.Headers.Add("AS2-To: " + fields[3]);
					System.Console.WriteLine("AS2-To: " + fields[3]);
					request.Headers.Add("AS2-From: " + fields[2]);
					System.Console.WriteLine("AS2-From: " + fields[2]);
					request.Headers.Add("AS2-Version: 1.0");
					request.Headers.Add("Content-Disposition: attachment; filename=anhang.txt");
					request.Headers.Add("Disposition-notification-To: mdn@sender.example");
					System.IO.Stream stream = request.GetRequestStream();
					stream.Write(requestBytes, 0, requestBytes.Length);
					stream.Close();
					System.Net.WebResponse response = request.GetResponse();
					System.Console.WriteLine(((System.Net.HttpWebResponse)response).StatusDescription);
					stream = response.GetResponseStream();
					System.IO.StreamReader reader = new System.IO.StreamReader(stream);
					string responseText = reader.ReadToEnd();
					// Two blank lines separate the replies in the log.
					protocolWriter.WriteLine(responseText);
					protocolWriter.WriteLine();
					protocolWriter.WriteLine();
					reader.Close();
					response.Close();
					System.Console.ReadLine();
				}
			}
			catch (System.Exception ex)
			{
				System.Console.WriteLine(ex);
				System.Console.ReadLine();
			}
			finally
			{
				// Closing the writer here flushes the lines already logged, even after a failure.
				protocolWriter.Close();
			}
		}

		public static void  Execute(string Path, string Args)
		{
			System.Diagnostics.Process process = System.Diagnostics.Process.Start(Path, Args);
			if (process != null)
			{
				// Waiting for the process to exit ensures its output file is complete before the
				// caller reads it. If Start returns null, the method returns without waiting.
				process.WaitForExit();
				process.Close();
			}
		}
	}
}
