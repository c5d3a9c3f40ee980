using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace dravalio.schoolmaster.tukbulsil
{
    public class Form1 : Form
    {
        public Form1(int mode)
        {
        }

        /// <summary>The web database's tukbulsil text; "" when the server can't be reached.</summary>
        public string load_tukbulsil_webdb()
        {
            try
            {
                return smhamsu.Form_smhamsu.NewClient().DownloadString("tukbulsil");
            }
            catch (WebException)
            {
                return "";
            }
        }
    }
}

namespace dravalio.schoolmaster.smhamsu
{
    public class Form_smhamsu : Form
    {
        public Form_smhamsu(int mode, Point parentLocation, Size parentSize)
        {
        }

        /// <summary>A client for the web database, whose address is orid.ini [web] url.</summary>
        internal static WebClient NewClient()
        {
            return new WebClient { BaseAddress = inicls.IniControl.getIni(".\\orid.ini", "web", "url"), Encoding = Encoding.UTF8 };
        }

        /// <summary>
        /// Puts entry ("nameヲ...") in place of the registry's entry with the same name, or
        /// appends it, and saves the registry; false when the server can't be reached.
        /// </summary>
        public bool jundamreg_load_and_save(string entry)
        {
            try
            {
                WebClient client = NewClient();
                string name = entry.Split('ヲ')[0];
                var entries = client.DownloadString("jundamreg").Split(new char[] { 'コ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                int same = entries.FindIndex(e => e.Split('ヲ')[0] == name);
                if (same >= 0)
                {
                    entries[same] = entry;
                }
                else
                {
                    entries.Add(entry);
                }
                client.UploadString("jundamreg", string.Join("コ", entries));
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }
    }
}
