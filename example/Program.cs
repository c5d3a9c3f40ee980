// Plays the login program's part: makes the user's database when it is missing, then opens
// the subject-registration dialog. Run from the build folder, which holds usd.ini, orid.ini,
// smico6.i and jundam.sql.
// Usage: mono example.exe               (the four values from usd.ini [login])
//        mono example.exe JIYUK HAK USER NAME
using System;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using yeti.schoolmaster.login_com;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        string user = args.Length == 4 ? args[2] : inicls.IniControl.getIni("usd.ini", "login", "user");
        string database = Path.Combine(user, "jundam.mdb");
        if (!File.Exists(database))
        {
            Directory.CreateDirectory(user);
            OleDbConnection connection = new OleDbConnection("Data Source=" + database);
            connection.Open();
            new OleDbCommand(File.ReadAllText("jundam.sql"), connection).ExecuteNonQuery();
            connection.Close();
        }
        jundam_login dialog = args.Length == 4 ? new jundam_login(args[0], args[1], args[2], args[3]) : new jundam_login();
        DialogResult result = dialog.ShowDialog();
        Console.WriteLine("DialogResult: " + result + ", Jundamsubj_changed: " + dialog.Jundamsubj_changed);
    }
}
