using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using yeti.schoolmaster.login_com;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace jundam_tests
{
    /// <summary>
    /// Each test runs the dialog in a fresh working folder, as the login program would: smico6.i,
    /// usd.ini and jundam.sql from the build, an empty user1/jundam.mdb, and an orid.ini whose web
    /// database is the web stand-in, serving WebFolder on a free local port.
    /// </summary>
    public abstract class DialogTest : IDisposable
    {
        private static readonly int port = FreePort();
        protected static readonly string WebFolder = Path.Combine(Path.GetTempPath(), "jundam-web-" + port);
        private readonly string home = Environment.CurrentDirectory;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "jundam-" + Guid.NewGuid());

        /// <summary>The texts of the popups and message boxes, in the order they were answered.</summary>
        protected readonly List<string> Messages = new List<string>();
        /// <summary>How the next popups are answered; a popup with no answer left gets OK.</summary>
        protected readonly Queue<DialogResult> Answers = new Queue<DialogResult>();

        static DialogTest()
        {
            Directory.CreateDirectory(WebFolder);
            new Thread(() => webdb.Program.Serve(port, WebFolder)) { IsBackground = true }.Start();
        }

        protected DialogTest()
        {
            Directory.CreateDirectory(Path.Combine(dir, "user1"));
            foreach (string file in new[] { "smico6.i", "usd.ini", "jundam.sql" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(dir, file));
            }
            File.WriteAllText(Path.Combine(dir, "orid.ini"), "[subj]\n6=영,체,창\n[web]\nurl=http://127.0.0.1:" + port + "/\n");
            Environment.CurrentDirectory = dir;
            Sql("user1", File.ReadAllText("jundam.sql"));
            foreach (string file in Directory.GetFiles(WebFolder))
            {
                File.Delete(file);
            }
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = home;
            Directory.Delete(dir, true);
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int free = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return free;
        }

        /// <summary>Runs sql on USER/jundam.mdb with '?' values; the rows, each field as text.</summary>
        protected static List<string> Sql(string user, string sql, params object[] values)
        {
            List<string> rows = new List<string>();
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(user, "jundam.mdb")))
            {
                connection.Open();
                SqliteCommand command = new SqliteCommand(sql, connection);
                foreach (object value in values)
                {
                    command.Parameters.Add(new SqliteParameter { Value = value });
                }
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => reader[i].ToString())));
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// Shows the dialog modally, runs script once it is shown, answers each popup and message
        /// box from a timer, and closes the dialog when the script left it open; its DialogResult.
        /// </summary>
        protected DialogResult Show(jundam_login form, Action script)
        {
            Exception failure = null;
            List<Form> answered = new List<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form popup = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != form && f.Visible && !answered.Contains(f));
                if (popup == null)
                {
                    return;
                }
                answered.Add(popup);
                FieldInfo text = popup.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Messages.Add(text != null ? (string)text.GetValue(popup) : string.Join("", popup.Controls.OfType<Label>().Select(l => l.Text)));
                DialogResult answer = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
                Button button = popup.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == answer);
                if (button != null)
                {
                    button.PerformClick();
                }
                else
                {
                    popup.DialogResult = answer;
                }
            };
            form.Shown += (s, e) => form.BeginInvoke((Action)(() =>
            {
                try
                {
                    script();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                if (form.DialogResult == DialogResult.None)
                {
                    form.Close();
                }
            }));
            timer.Start();
            DialogResult result = form.ShowDialog();
            timer.Dispose();
            if (failure != null)
            {
                throw new Exception("The script failed", failure);
            }
            return result;
        }

        protected static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        protected static string[] Listed(Form form)
        {
            return Find<ListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>Picks grade, subject and class in the boxes and clicks 과목-반 추가.</summary>
        protected static void Add(Form form, string grade, string subject, string klass)
        {
            Find<ComboBox>(form, "comboBox2").SelectedItem = grade;
            Find<ComboBox>(form, "comboBox1").SelectedItem = subject;
            Find<TextBox>(form, "textBox3").Text = klass;
            Find<Button>(form, "button7").PerformClick();
        }
    }
}
