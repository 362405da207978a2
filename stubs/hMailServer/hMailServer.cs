// Stand-in for the COM library hMailServer (the hMailServer mail server's API), which Mail.cs uses
// to send and read mail. There is no hMailServer here: these are the members the code calls.
// Message.Save delivers the message the way the server keeps its mail: as an .eml file (MIME, with
// its attachments) in hMailServer\Data\<domain>\<account> beside the program, one per
// recipient, where it can be read back. Signing in and the account administration, which only
// the unused class Mail.hMail calls, are not there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;

namespace hMailServer
{
    /// <summary>
    /// Message.Save fills a System.Net.Mail message from the public fields, then sends it once per
    /// recipient through an SmtpClient set to a pickup directory, so each recipient's folder gets
    /// its own .eml copy. Domains has no way to add a domain, so a domain lookup by name always
    /// gives null here, whereas a real hMailServer returns its configured domains.
    /// </summary>
    public class Application
    {
        public Domains Domains = new Domains();

        public Account Authenticate(string Username, string Password)
        {
            throw new NotImplementedException("hMailServer stand-in: no server to sign in to");
        }
    }

    public class Domains
    {
        private readonly List<Domain> list = new List<Domain>();

        public Domain this[string name]
        {
            get { return list.Find(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public int Count
        {
            get { return list.Count; }
        }
    }

    public class Domain
    {
        public string Name;
        public Accounts Accounts = new Accounts();
    }

    public class Accounts
    {
        private readonly List<Account> list = new List<Account>();

        public Account this[string address]
        {
            get { return list.Find(a => string.Equals(a.Address, address, StringComparison.OrdinalIgnoreCase)); }
        }

        public int Count
        {
            get { return list.Count; }
        }

        public Account Add()
        {
            Account account = new Account();
            list.Add(account);
            return account;
        }
    }

    public class Account
    {
        public int ID;
        public bool Active;
        public string Address;
        public Messages Messages = new Messages();

        public void Save()
        {
            throw new NotImplementedException("hMailServer stand-in: account not stored");
        }
    }

    public class Messages
    {
        private readonly List<Message> list = new List<Message>();

        public Message this[int index]
        {
            get { return list[index]; }
        }

        public int Count
        {
            get { return list.Count; }
        }
    }

    public class Message
    {
        public long ID;
        public string Filename = "";
        public string From = "";
        public string FromAddress = "";
        public string Subject = "";
        public string Body = "";
        public string HTMLBody = "";
        public string Date = "";
        public Recipients Recipients = new Recipients();
        public Attachments Attachments = new Attachments();

        public void AddRecipient(string Name, string Address)
        {
            Recipients.Add(new Recipient { Name = Name, Address = Address });
        }

        public void Save()
        {
            using (MailMessage mail = new MailMessage())
            {
                mail.From = new MailAddress(FromAddress, From.Split('<')[0].Trim());
                mail.Subject = Subject;
                mail.IsBodyHtml = !HTMLBody.Equals("");
                mail.Body = mail.IsBodyHtml ? HTMLBody : Body;
                foreach (Recipient recipient in Recipients)
                {
                    mail.To.Add(new MailAddress(recipient.Address, recipient.Name.Trim()));
                }
                foreach (string file in Attachments.Files)
                {
                    mail.Attachments.Add(new Attachment(file));
                }
                foreach (Recipient recipient in Recipients)
                {
                    string[] address = recipient.Address.Split('@');
                    string folder = Path.Combine(Environment.CurrentDirectory, "hMailServer", "Data", address[address.Length - 1], address[0]);
                    Directory.CreateDirectory(folder);
                    SmtpClient server = new SmtpClient();
                    server.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                    server.PickupDirectoryLocation = folder;
                    server.Send(mail);
                }
            }
        }
    }

    public class Recipient
    {
        public string Name;
        public string Address;
    }

    // hMailServer's Recipients collection is indexed from 0.
    public class Recipients : List<Recipient>
    {
    }

    public class Attachments
    {
        internal readonly List<string> Files = new List<string>();

        public void Add(string Filename)
        {
            if (!System.IO.File.Exists(Filename))
                throw new System.IO.FileNotFoundException("Anhang nicht gefunden", Filename);
            Files.Add(Filename);
        }
    }
}
