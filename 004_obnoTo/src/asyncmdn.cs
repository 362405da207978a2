/*
 * Posts an MDN body over HTTP to a given URL, and listens on a port for one incoming connection.
 * send builds the body from the MDN text with an extra as2-to line in front, adds AS2 headers and,
 * if mdnsig is set, swaps the body for a file signed by an external openssl run. A WebException
 * while waiting for the reply hands control to receive.start. start accepts a single client and
 * reads three successive chunks from it: a header, up to 4 bytes of code, and a content chunk.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.IO;
namespace obnoTo
{
    class asyncmdn
    {
        public static void send(string async_mdn, string port, string async_url, string mdnbody, string AS2ID, string as2from, bool mdnsig)
        {
            Byte[] encdata = new Byte[0];
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding(28591);
            // The prefixed line becomes part of the posted body, because mdndat is built from this
            // changed string.
            async_mdn = "as2-to: AS2Ident\r\n" + async_mdn;
            Byte[] senddata = new Byte[50048];
            Byte[] mdndat = Encoding.ASCII.GetBytes(async_mdn);
            senddata = mdndat;
            encdata = enc.GetBytes(async_mdn);

            async_url = async_url.Substring(0, async_url.Length - 1);
            WebRequest mdnrequest = WebRequest.Create(async_url);
            mdnrequest.Method = "POST";
            mdnrequest.ContentLength = mdndat.Length;
            mdnrequest.Headers.Add("Betreff: MDN Request");
            mdnrequest.Headers.Add("Message-ID: <" + DateTime.Now.Ticks.ToString() + "@" + AS2ID + ">");
            mdnrequest.Headers.Add("Mime-Version: 1.0");
            mdnrequest.Headers.Add("AS2-To: " + as2from);
            mdnrequest.Headers.Add("AS2-FROM: " + AS2ID);
            mdnrequest.ContentType = "multipart/report; report-type=disposition-notification;  boundary=\"MDNBoundary\"";

            if (mdnsig)
            {
                // Runs before the request stream opens and works on fixed file names; the body
                // written below is the signed output.
                Program.Execute(@"config\openssl.exe", "smime -sign -in eingang.mdn -text -out mdn.msg -signer Certs/mycert.pem");
                mdndat = File.ReadAllBytes("mdn.msg");
                // The length has to match the bytes written below, so it is set again to the size
                // of the signed file.
                mdnrequest.ContentLength = mdndat.Length;
            }

            // Headers and ContentLength have to be set before this call, because they can't change
            // once the request stream is open.
            Stream mdnStream = mdnrequest.GetRequestStream();
            mdnStream.Write(mdndat, 0, mdndat.Length);
            mdnStream.Close();
            try
            {
                // The reply body is read and then not used; only a WebException here changes what
                // happens next.
                WebResponse mdnresponse = mdnrequest.GetResponse();
                mdnStream = mdnresponse.GetResponseStream();
                StreamReader reader = new StreamReader(mdnStream);
                string mdndata = reader.ReadToEnd();
                reader.Close();
                mdnStream.Close();
                mdnresponse.Close();
            }
            catch (WebException)
            {
                receive.start();
            }
        }

        public static void start (string port)
        {
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding(28591);
            // Convert.ToInt32 throws FormatException on a non-numeric port before any socket is
            // created.
            IPEndPoint ipendPoint = new IPEndPoint(IPAddress.Any, Convert.ToInt32(port));
            Socket sockMail = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
            try
            {
                sockMail.Bind(ipendPoint);
                sockMail.Listen(100);
            }
            catch (SocketException)
            {
                // If binding or listening fails, for example because the port is already in use,
                // the socket is closed and nothing is accepted.
                sockMail.Close();
                return;
            }

            // Accept blocks until one client connects; the listener is then closed, so only this
            // one connection is served.
            Socket mailsock = sockMail.Accept();
            sockMail.Close();

            Byte[] mailread = new Byte[4048];
            // Each Receive returns up to the buffer size of whatever has arrived, and b limits the
            // decoding to the bytes actually read.
            int b = mailsock.Receive(mailread);
            string mailheader = enc.GetString(mailread, 0, b);
            string ContentType = "";
            string responsecode = "";
            mailread = new Byte[4];
            b = mailsock.Receive(mailread);
            responsecode = enc.GetString(mailread, 0, b);
            mailread = new Byte[64000];
            b = mailsock.Receive(mailread);
            ContentType = enc.GetString(mailread, 0, b);
        }
    }
}
