/*
 * Sends mail through the hMailServer COM API. mailSchreiben builds an hMail_mail_message from its
 * arguments. If anhang is given, it wraps that text in an HTML page written to anhang.html in the
 * current directory and attaches the file; it also attaches any second path. It then calls send
 * and logs the returned number. hMail_mail_message wraps one hMailServer.Message and records every
 * step: a digit is added to StatusCode for each setter call and to ErrorCode for each caught
 * failure, and send saves only while ErrorCode is still 0. The private hMail class authenticates
 * against the server to read accounts and messages, and its static sendMail overloads build and
 * save messages directly.
 */
using System;
using System.Linq;
using System.Text;
using hMailServer;
using System.IO;
using System.Windows.Forms;

namespace obnoTo
{
    public static class Mail
    {
        public static void mailSchreiben(string from,string to, string subject, string body, bool isHTMLBody,string anhang,string CC,string anhang2)
        {
            hMail_mail_message current = new hMail_mail_message(from, to, subject, body, isHTMLBody, CC);
            try
            {
                // An empty anhang or anhang2 skips that attachment. A null one throws inside the
                // try, which lands in the catch below, so the mail is still sent.
                if(!anhang.Equals("")){
                    // The file is overwritten on each call (append false) and lives at a fixed
                    // name under Environment.CurrentDirectory, so every call writes to the same
                    // file.
                    using (System.IO.StreamWriter asw = new System.IO.StreamWriter(Environment.CurrentDirectory + "\\anhang.html", false,Encoding.UTF8))
                    {
                        asw.WriteLine("<HTML>");
                        asw.WriteLine("<head></head>");
                        asw.WriteLine("<body>");
                        asw.WriteLine(anhang);
                        asw.WriteLine("</body>");
                        asw.WriteLine("</HTML>");
                    }
                   
                    // Attached only after the using block has flushed and closed the writer, so
                    // the full page is on disk.
                    current.addFile(Environment.CurrentDirectory + "\\anhang.html");
                }
                if(!anhang2.Equals("")){
                    current.addFile(anhang2);
                }
               
            }
            catch (Exception anx)
            {
                Console.WriteLine("Fehler beim Dateianhang: "+ anx.ToString());
                Program.log("Fehler beim Dateianhang: " + anx.ToString(), "hMail.log");
                // An attachment failure is logged and shown but does not stop sending; send below
                // still runs.
                MessageBox.Show(anx.ToString());
            }
            // status is either the error digits, 1 for a failed Save, or the step digits; send
            // explains how each is formed.
            int status = current.send();
            Console.WriteLine("Mail versendet mit Status: "+status);
            Program.log("Mail versendet mit Status: " + status, "hMail.log");
        }


        private class hMail
        {

            hMailServer.Application app;
            hMailServer.Domain DomainPartner;
            hMailServer.Domain DomainUser;

            /// <summary>
            /// Authenticates first, since the Domains lookups need a logged-in Application. The
            /// account lookups below only use domain1 (DomainPartner).
            /// </summary>
            public hMail(string user, string pass, string domain1, string domain2)
            {
                app = new hMailServer.Application();
                app.Authenticate(user, pass);
                DomainPartner = app.Domains[domain1];
                DomainUser = app.Domains[domain2];
            }

            // die neuste Mail Object ermitteln.
            public hMailServer.Message getLatestMessage(string Partner)
            {
                hMailServer.Account Account = DomainPartner.Accounts[Partner + "@" + DomainPartner.Name];
                // Takes the entry at index Count - 1 of the account's Messages collection.
                hMailServer.Message message = Account.Messages[Account.Messages.Count - 1];
                return message;
            }

            public hMailServer.Message getMessageWithID(string partner, int id)
            {
                hMailServer.Account Account = DomainPartner.Accounts[partner + "@" + DomainPartner.Name];
                // id is passed as a collection index, so it is a position in Messages, not the
                // value returned by getMessageID.
                hMailServer.Message message = Account.Messages[id];
                return message;
            }

            // die Mail-ID ermitteln
            public int getMessageID(hMailServer.Message message)
            {
                return (int)message.ID;
            }
            public string getMessageFilename(hMailServer.Message message)
            {
                return message.Filename;
            }

            public string getMessageFrom(hMailServer.Message message)
            {
                return message.From;
            }

            public string getMessageTo(hMailServer.Message message)
            {
                // Returns only the address stored at index 1 of Recipients; any other recipients
                // are ignored.
                return message.Recipients[1].Address;
            }

            public string getMessageHTMLBody(hMailServer.Message message)
            {
                return message.HTMLBody;
            }

            public string getMessageDate(hMailServer.Message message)
            {
                return message.Date;
            }

            public string getMessageSubject(hMailServer.Message message)
            {
                return message.Subject;
            }

            public int createUser(string domain, string username)
            {
                // domain is looked up by name, and username is stored as the account address
                // exactly as given.
                hMailServer.Account newAccount = app.Domains[domain].Accounts.Add();
                newAccount.Active = true;
                newAccount.Address = username;
                newAccount.Save();
                // The ID is read after Save.
                return newAccount.ID;
            }



            // ************************************ STATIC ********************** //


            public static void sendMail(string from, string to, string Subject, string Body, string anhang, string CC)

            {
                hMailServer.Message message = new hMailServer.Message();
                message.From = from;
                // from must contain '<'. For example, "Name <addr>" splits into "Name " and
                // "addr>", and Replace leaves "addr". Without '<', index [1] throws
                // IndexOutOfRangeException.
                message.FromAddress = (from.Split(new char[] { '<' })[1]).Replace(">", "");
                message.Subject = Subject;
                message.HTMLBody = Body;
                try
                {
                    // A failed attachment is only printed; the message is still saved without it.
                    message.Attachments.Add(anhang);
                }
                catch (Exception e)
                {

                    Console.WriteLine(e.Message);
                }

                // The display name is everything before '<', including the trailing space, and the
                // address is the part after it without '>'.
                message.AddRecipient((to.Split(new char[] { '<' })[0]), (to.Split(new char[] { '<' })[1]).Replace(">", ""));
                message.Save();

            }

            public static void sendMail(string from, string[] to, string Subject, string Body, string anhang, string CC)

            {
                hMailServer.Message message = new hMailServer.Message();
                message.From = from;
                message.FromAddress = (from.Split(new char[] { '<' })[1]).Replace(">", "");
                message.Subject = Subject;
                message.HTMLBody = Body;
                // Unlike the single-recipient overload, this Add is not guarded, so a bad path
                // throws before Save and nothing is saved.
                message.Attachments.Add(anhang);

                for (int i = 0; i < to.Length; i++)
                {
                    message.AddRecipient((to[i].Split(new char[] { '<' })[0]), (to[i].Split(new char[] { '<' })[1]).Replace(">", ""));

                }
                message.Save();

            }

            public static void sendMail(string from, string to, string Subject, string Body,string CC)

            {
                hMailServer.Message message = new hMailServer.Message();
                message.From = from;
                message.FromAddress = (from.Split(new char[] { '<' })[1]).Replace(">", "");
                message.Subject = Subject;
                message.HTMLBody = Body;
                message.AddRecipient((to.Split(new char[] { '<' })[0]), (to.Split(new char[] { '<' })[1]).Replace(">", ""));
                message.Save();
            }

            public static void sendMail(string from, string[] to, string Subject, string Body,string CC)

            {
                hMailServer.Message message = new hMailServer.Message();
                message.From = from;
                message.FromAddress = (from.Split(new char[] { '<' })[1]).Replace(">", "");
                message.Subject = Subject;
                message.HTMLBody = Body;
                for (int i = 0; i < to.Length; i++)
                {
                    message.AddRecipient((to[i].Split(new char[] { '<' })[0]), (to[i].Split(new char[] { '<' })[1]).Replace(">", ""));

                }

                message.Save();
            }
            public static void sendMail(hMailServer.Message mes)
            {
                mes.Save();
            }

            public int getDomainCount()
            {
                return app.Domains.Count;
            }

            public int getAccountsCount(string domain)
            {
                return app.Domains[domain].Accounts.Count;
            }

            public int getMessageCount(string domain, string partner)
            {
                // domain serves both as the Domains key and as the address suffix for the account
                // lookup.
                return app.Domains[domain].Accounts[partner + "@" + domain].Messages.Count;
            }

        }

        

        public class hMail_mail_message
        {
           
            private hMailServer.Message mes;
            /// <summary>
            /// Each caught failure appends one digit: 3 from setFrom, 5 from setSubject, 4 from
            /// recipients, 2 from files. From 0, a failed from followed by a failed recipient gives
            /// 3, then 34. The digits are re-parsed with short.Parse, so once the value would pass
            /// 32767 the parse throws OverflowException out of the catch block.
            /// </summary>
            private int ErrorCode=0;
            /// <summary>
            /// Each step appends a digit: setSubject 1, setFrom 2, a recipient 3, setBody 4,
            /// setHTMLBody 5, a file 6. setFrom, setSubject, addRecipient and addFile append their
            /// digit even when they failed.
            /// </summary>
            private String StatusCode="";

          
            public hMail_mail_message()
            {

                mes = new hMailServer.Message();

            }

            public hMail_mail_message(string from)
            {

                mes = new hMailServer.Message();
                setFrom(from);

            }

            public hMail_mail_message(string from, string Subject)
            {

                mes = new hMailServer.Message();
                setFrom(from);
                setSubject(Subject);

            }

            public hMail_mail_message(string from, string Subject, string to, string CC)
            {

                mes = new hMailServer.Message();
                setFrom(from);
                setSubject(Subject);
                addRecipient(to);

            }

            /// <summary>
            /// The calls run in a fixed order, so an HTML mail built here has StatusCode "2153". If
            /// setHTMLBody, setBody or the Message constructor throws, the catch skips the
            /// remaining steps silently.
            /// </summary>
            public hMail_mail_message(string from, string to, string Subject, string Body, bool isHTMLBody, string CC)
            {

                try
                {
                    mes = new hMailServer.Message();
                    setFrom(from);
                    setSubject(Subject);
                    if (isHTMLBody)
                    {
                        setHTMLBody(Body);
                    }
                    else
                    {
                        setBody(Body);
                    }
                    Console.WriteLine(to);
                    addRecipient(to);
                }
                catch(Exception)
                {
                }

            }

            public void setFrom(string from)
            {
                try
                {
                    mes.From = from;
                    // With '<' present, the address is the text after the first '<' without '>'.
                    // With only '>', Split yields one element and [1] throws, which records error
                    // digit 3.
                    if (from.Contains(">") || from.Contains("<"))
                    {
                        mes.FromAddress = (from.Split(new char[] { '<' })[1]).Replace(">", "");
                    }
                    else
                    {
                        mes.FromAddress = from;
                    }
                }
                catch
                {
                    ErrorCode = short.Parse(ErrorCode.ToString() + "3");
                }
                StatusCode = StatusCode + "2";
            }

           public void addCC(string CC)
            {

            }


            public void setSubject(string Subject)
            {
                try
                {
                    mes.Subject = Subject;
                }
                catch
                {
                    ErrorCode = short.Parse(ErrorCode.ToString() + "5");
                }
                StatusCode = StatusCode + "1";
            }

            public void addRecipient(string to)
            {
                try
                {
                    // to must have the form "Name <addr>"; without '<', the catch records digit 4
                    // and no recipient is added.
                    mes.AddRecipient((to.Split(new char[] { '<' })[0]), (to.Split(new char[] { '<' })[1]).Replace(">", ""));
                }
                catch (Exception e)
                {
                    ErrorCode = short.Parse(ErrorCode.ToString() + "4");
                    Console.WriteLine("4: " + e.Message);
                }
                StatusCode = StatusCode + "3";
            }


            public void addMultipleRecipient(string[] to)
            {
                try
                {
                    for (int i = 0; i < to.Length; i++)
                    {
                        mes.AddRecipient((to[i].Split(new char[] { '<' })[0]), (to[i].Split(new char[] { '<' })[1]).Replace(">", ""));
                        // A digit is appended per added recipient. A bad entry stops the loop
                        // there, so the earlier recipients stay added, and digit 4 is recorded
                        // once.
                        StatusCode = StatusCode + "3";
                    }
                }
                catch (Exception e)
                {
                    ErrorCode = short.Parse(ErrorCode.ToString() + "4");
                    Console.WriteLine("4: " + e.Message);
                }

            }

            public void addFile(string file)
            {
                try
                {
                    mes.Attachments.Add(file);
                }
                catch
                {
                    ErrorCode = short.Parse(ErrorCode.ToString() + "2");
                }
                StatusCode = StatusCode + "6";
            }


            public void addMultipleFiles(string[] files)
            {
                try
                {
                    for (int i = 0; i < files.Length; i++)
                    {
                        mes.Attachments.Add(files[i]);
                        // As with recipients, the first failing path ends the loop, keeping
                        // earlier attachments and recording digit 2 once.
                        StatusCode = StatusCode + "6";
                    }
                }
                catch
                {
                    ErrorCode = short.Parse(ErrorCode.ToString() + "2");
                }

            }

            public void setHTMLBody(string HTMLBody)
            {
                // No try here, so a failure propagates to the caller; the full constructor
                // swallows it.
                mes.HTMLBody = HTMLBody;
                StatusCode = StatusCode + "5";
            }

            public void setBody(string Body)
            {
                mes.Body = Body;
                StatusCode = StatusCode + "4";
            }

            public hMailServer.Message GetMessage()
            {
                return mes;
            }
            public int send()
            {
               
                Console.WriteLine("368 Sende: "+StatusCode.ToString()+" "+ErrorCode.ToString());
                // Any recorded error skips Save and returns the error digits instead.
                if (ErrorCode == 0)
                {
                    try
                    {
                        mes.Save();
                    }
                    catch
                    {
                        return 1;
                    }
                    // The leading "00" keeps an empty StatusCode parseable as 0. For example,
                    // "21536" (HTML mail plus one file) returns 21536. int.Parse throws once the
                    // digits exceed int range.
                    return int.Parse("00" + StatusCode);
                }
                else
                {
                    return ErrorCode;
                }
                

            }
        }
    }
}
