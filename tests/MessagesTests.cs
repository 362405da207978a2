/*
 * Drives obnoTo's message forms inside the test process against a fresh program folder. The
 * constructor copies the shipped ini, makes that folder the working directory and builds
 * obnoto.sqlite from the shipped schema with two active partners. Dispose puts back the static
 * state that the forms and the licence keep. Private controls are read through Feld and private
 * handlers are called through Klick, while KlickMitAntwort answers message boxes that would block
 * a handler.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using obnoTo;
using Xunit;

namespace Tests
{
    // 004: messages to partners (testdata, HtmlEditorControl, showMail) and the sender whitelist.
    public class MessagesTests : IDisposable
    {
        /// <summary>
        /// The current directory and the licence type are captured before the constructor changes
        /// them, so Dispose can restore both; dir is a new empty folder for each test instance.
        /// </summary>
        readonly string alt = Environment.CurrentDirectory;
        readonly string typ = lizenz.typen;
        readonly string dir = Run.TempDir();

        public MessagesTests()
        {
            File.Copy(Path.Combine(Run.Root, "004_obnoTo", "obnoto.ini"), Path.Combine(dir, "obnoto.ini"));
            Environment.CurrentDirectory = dir;
            Directory.CreateDirectory("log");
            Sql(File.ReadAllText(Path.Combine(Run.Root, "004_obnoTo", "obnoto.sql")));
            Sql("insert into partner (name, aktiv) values ('Muster GmbH', 1), ('Beispiel AG', 1)");
            // the licence types that write messages (the trial sends files only)
            lizenz.typen = "5";
        }

        public void Dispose()
        {
            // These are static fields that survive into the next test in the same process, so each
            // is reset here.
            lizenz.typen = typ;
            showMail.mesanhang = "";
            showMail.messtype = "";
            showMail.reply = false;
            showMail.msgopen = false;
            Environment.CurrentDirectory = alt;
        }

        static void Sql(string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=obnoto.sqlite"))
            {
                conn.Open();
                new SQLiteCommand(sql, conn).ExecuteNonQuery();
            }
        }

        static object Scalar(string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=obnoto.sqlite"))
            {
                conn.Open();
                // SQLite integers come back as long, which is why the tests compare with 1L and
                // 0L.
                return new SQLiteCommand(sql, conn).ExecuteScalar();
            }
        }

        static T Feld<T>(object form, string name)
        {
            // Reads a private designer field of a form by name; with a wrong name GetField returns
            // null and the call throws.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void Klick(object form, string handler)
        {
            // Handlers get a null sender, so only handlers that ignore sender can be called this
            // way.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        // Answers each message box that opens while the handler runs, as a user would: Yes where
        // it asks, else OK.
        static void KlickMitAntwort(object form, string handler)
        {
            // A Windows Forms timer ticks on the UI thread, and a modal message box keeps pumping
            // messages, so the tick can press a button while the handler is still blocked.
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms)
                {
                    if (!box.GetType().Name.Equals("MessageBoxForm")) continue;
                    Button ok = null;
                    foreach (Control c in box.Controls)
                    {
                        // Yes always wins, and OK is taken only while no button has been chosen,
                        // so a box with both buttons gets Yes.
                        if (c is Button && (c.Text.Equals("Yes") || (ok == null && c.Text.Equals("OK")))) ok = (Button)c;
                    }
                    ok?.PerformClick();
                    return;
                }
            };
            timer.Start();
            // finally stops the timer even when the handler throws, so it cannot click boxes in a
            // later test.
            try { Klick(form, handler); } finally { timer.Stop(); timer.Dispose(); }
        }

        [Fact]
        public void MessageIsQueuedAndReadBackAfterTheSend()
        {
            File.WriteAllText("lieferschein.txt", "Lieferschein 815");
            var editor = new HtmlEditorControl { InnerHtml = "<p>Die Lieferung kommt Dienstag.</p>" };
            // Queues the attachment for the partner and writes the HTML body as a separate message
            // entry.
            editor.SaveFile("Muster GmbH", "Lieferung", dir + "\\lieferschein.txt");

            string[] queue = File.ReadAllLines("as2out.csv");
            Assert.Equal(2, queue.Length);
            // The first queue line is attachment path;partner;subject, and the second is message
            // file path;partner;attachment name~subject.
            Assert.Equal(dir + "\\lieferschein.txt;Muster GmbH;Lieferung", queue[0]);
            string[] message = queue[1].Split(';');
            Assert.Equal("Muster GmbH", message[1]);
            Assert.Equal("lieferschein.txt~Lieferung", message[2]);

            // senden names the sent file "time_" + its name and records it so
            string filem = "2026010112000000_" + message[0].Substring(message[0].LastIndexOf('\\') + 1);
            using (var conn = new SQLiteConnection("Data Source=obnoto.sqlite"))
            {
                conn.Open();
                var insert = new SQLiteCommand(conn);
                // Calls senden's private static setMessageInsert to fill the insert command for a
                // sent message of type 2.
                typeof(Program).Assembly.GetType("obnoTo.senden").GetMethod("setMessageInsert", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { insert, "Muster GmbH", "2", filem, "m1", message[2] });
                insert.ExecuteNonQuery();
            }

            // These statics tell testdata which stored message to open and that it is opened from
            // the inbox; Dispose clears them.
            showMail.mesanhang = filem;
            showMail.messtype = "2";
            showMail.msgopen = true;
            using (var form = new testdata())
            {
                Assert.Contains("<p>Die Lieferung kommt Dienstag.</p>", Feld<HtmlEditorControl>(form, "htmlEditorControl").InnerHtml);
                Assert.Equal("Lieferung", Feld<TextBox>(form, "txtbetreff").Text);
                Assert.Equal("Muster GmbH", Feld<ComboBox>(form, "comboBox1").SelectedItem);
                // Opened this way, the form shows the sent message read-only: the body, the
                // subject after the ~, the partner, and a disabled send button.
                Assert.False(Feld<Button>(form, "btnsend").Enabled);
            }
        }

        [Fact]
        public void InboxOpensAReceivedMessageToAnswerAndMarksItRead()
        {
            string empfangen = Path.Combine(dir, "messages", "Beispiel AG", "empfangen", "communication");
            Directory.CreateDirectory(empfangen);
            // A received message is a file under messages/partner/empfangen/communication; the
            // row's nachricht holds its name and betreff holds attachment~subject.
            File.WriteAllText(Path.Combine(empfangen, "2026010110000000_message_1.html"), "<p>Angebot anbei</p>");
            Sql("insert into messages (type, cust, status, date, betreff, nachricht) values ('1', 'Beispiel AG', '2', '01.01.2026 10:00:00', 'angebot.pdf~Angebot 17', '2026010110000000_message_1.html')");

            using (var inbox = new showMail())
            {
                inbox.Show();
                ListView liste = Feld<ListView>(inbox, "listmail");
                Assert.Equal("Angebot 17", liste.Items[0].SubItems[3].Text);
                Assert.True(liste.Items[0].Font.Bold);

                liste.Items[0].Selected = true;
                Klick(inbox, "btnreply_Click");

                // The reply form is not owned by the using block, so it is found by name and
                // closed at the end.
                Form antwort = Application.OpenForms["testdata"];
                Assert.Equal("Re: Angebot 17", Feld<TextBox>(antwort, "txtbetreff").Text);
                Assert.Contains("<p>Angebot anbei</p>", Feld<HtmlEditorControl>(antwort, "htmlEditorControl").InnerHtml);
                Assert.True(Feld<Button>(antwort, "btnsend").Enabled);
                Assert.Equal(1L, Scalar("select gelesen from messages"));
                antwort.Close();
            }
        }

        [Fact]
        public void WhitelistEntryIsSavedFoundAndDeleted()
        {
            using (var form = new whitelist())
            {
                Feld<TextBox>(form, "txtsearch").Text = "lieferant@muster.example";
                // An address not yet in the whitelist fills txtfrom with the searched text for a
                // new entry.
                KlickMitAntwort(form, "btnsearch_Click");
                Assert.Equal("lieferant@muster.example", Feld<TextBox>(form, "txtfrom").Text);

                Feld<TextBox>(form, "txtreceived").Text = "mx.muster.example";
                Feld<TextBox>(form, "txtzippass").Text = "geheim";
                KlickMitAntwort(form, "btn_save_Click");
                Assert.Equal("mx.muster.example", Scalar("select received from whitelist where von = 'lieferant@muster.example'"));
                Assert.Equal("geheim", Scalar("select zippassw from whitelist where von = 'lieferant@muster.example'"));

                // Part of the address finds the saved entry, giving exactly one hit in the combo
                // box.
                Feld<TextBox>(form, "txtsearch").Text = "muster";
                KlickMitAntwort(form, "btnsearch_Click");
                ComboBox treffer = Feld<ComboBox>(form, "comboBox1");
                Assert.Single(treffer.Items);

                treffer.SelectedIndex = 0;
                KlickMitAntwort(form, "btndelete_Click");
                Assert.Equal(0L, Scalar("select count(*) from whitelist"));
            }
        }
    }
}
