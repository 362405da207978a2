/*
 * Sends a string as a form-urlencoded POST body to an endpoint whose address is read from the INI
 * key pathapi in section path, and echoes the response status and body to the console. Any failure
 * along the way is printed and also appended, dated, to log\error.log under the working directory.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;

namespace obnoTo
{
    class APIrequest
    {
        public static void call(string data)
        {
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    WebRequest webRequest = WebRequest.Create(valneriomain.IniReadValue("path", "pathapi"));
                    webRequest.Method = "POST";
                    string postData = data;
                    byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                    webRequest.ContentType = "application/x-www-form-urlencoded";
                    // ContentLength must be the UTF-8 byte count rather than the string length;
                    // for example "ä=1" is 3 characters but 4 bytes.
                    webRequest.ContentLength = byteArray.Length;
                    Stream dStream = webRequest.GetRequestStream();
                    dStream.Write(byteArray, 0, byteArray.Length);
                    dStream.Close();
                    // A non-success HTTP status makes GetResponse throw, so those responses end up
                    // in the catch block.
                    WebResponse response = webRequest.GetResponse();
                    Console.WriteLine(((HttpWebResponse)response).StatusDescription);
                    dStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dStream);
                    string responseFromServer = reader.ReadToEnd();
                    Console.WriteLine(responseFromServer);
                    reader.Close();
                    dStream.Close();
                    response.Close();
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
                StreamWriter w = new StreamWriter(Environment.CurrentDirectory + @"\log\error.log", true, Encoding.Default);
                w.WriteLine(DateTime.Now.ToString("dd.MM.yyyy") + " - " + exception.ToString());
                w.Close();
            }
        }
    }
}
