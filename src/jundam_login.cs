/*
 * A dialog where a specialist teacher registers each grade–class–subject they teach. The rows are
 * kept in the jundam table of an Access file under the user directory and tagged with jno taken
 * from jjno. After every insert or delete, load_data_to_listview re-reads the rows into listView1.
 * The duplicate checks and the delete handler work on that list text, so the display format is
 * shared by all of them. When the form is first shown, load_webnae fetches this teacher's entries
 * from a web source and merges them through add_jundam_ban, which then rebuilds the table without
 * exact duplicate rows. Confirming uploads the list as one compact string and closes the form with
 * DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using yeti.schoolmaster.login_com.Properties;
using System.IO;

namespace yeti.schoolmaster.login_com
{
    public partial class jundam_login : Form
    {
        /// <summary>
        /// Region and school values from the caller or usd.ini; in this form they are read only by
        /// save_usd_data.
        /// </summary>
        private string logjiyuk = "";
        private string loghak = "";
        /// <summary>
        /// Teacher name. Inserts store it with spaces removed, load_webnae compares it with the web
        /// names, and upload_jundamreg puts it at the head of the upload string.
        /// </summary>
        private string jundamname = "";
        /// <summary>
        /// Folder name used to build the path ".\&lt;userdir&gt;\jundam.mdb", relative to the
        /// working directory; every database method here builds the same connection string from it.
        /// </summary>
        private string userdir = "";
        /// <summary>
        /// Fixed jno value written by every insert here and used to filter the load and the
        /// deletes; the entries built by load_webnae also carry "1" as their first field, so web
        /// rows land under the same jno.
        /// </summary>
        private int jjno = 1;
        /// <summary>
        /// Entries collected by load_webnae in the seven-field 'レ' format; they are appended, not
        /// cleared, and Shown is raised once per form instance.
        /// </summary>
        List<string> web_entries = new List<string>();


        /// <summary>
        /// Set to true by every path that writes to jundam and never reset here, so after closing
        /// it tells the caller whether the table may differ from before.
        /// </summary>
        private bool jundamsubj_changed = false;

        /// <summary>
        /// The list is filled inside the constructor, so jundam.mdb must already exist when the
        /// form is created or the constructor throws. The icon is loaded from a file in the working
        /// directory.
        /// </summary>
        public jundam_login(string logjiyuk, string loghak, string userdir, string jundamname)
        {
            this.InitializeComponent();
            this.Icon = new Icon("smico6.i");
            this.loghak = loghak;
            this.logjiyuk = logjiyuk;
            this.userdir = userdir;
            this.jundamname = jundamname;
            load_data_to_listview();
        }


        /// <summary>
        /// Reads the same four values that the other constructor takes as parameters, from the
        /// "login" section of usd.ini in the working directory.
        /// </summary>
        public jundam_login()
        {
            this.InitializeComponent();
            this.Icon = new Icon("smico6.i");
            this.loghak = inicls.IniControl.getIni(".\\usd.ini", "login", "ahak");
            this.logjiyuk = inicls.IniControl.getIni(".\\usd.ini", "login", "jiyuk");
            this.userdir = inicls.IniControl.getIni(".\\usd.ini", "login", "user");
            this.jundamname = inicls.IniControl.getIni(".\\usd.ini", "login", "aname");
            load_data_to_listview();
        }

        /// <summary>
        /// Lets the caller read the change flag after ShowDialog returns.
        /// </summary>
        public bool Jundamsubj_changed
        {
            get { return jundamsubj_changed; }
            set { jundamsubj_changed = value; }
        }

        /// <summary>
        /// Checks run in a fixed order: the 30-row limit, then grade, subject and class, then the
        /// trailing-"반" question, then duplicates. The first failing check shows a message and
        /// returns before the insert.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            // The limit counts the rows already shown, including web-imported and 창체 rows, and is
            // checked before any input is looked at.
            if (this.listView1.Items.Count >= 30)
            {
                MessageBox.Show(" 전담교사의 수업과목은 30개 이상은 등록할 수 없습니다. ");
                this.textBox3.Focus();
                this.textBox3.SelectAll();
                return;
            }
            if (this.comboBox2.Text == "")
            {
                MessageBox.Show(" 해당 학년을 입력해 주세요. ");
                this.comboBox2.Focus();
                return;
            }
            if (this.comboBox1.Text == "")
            {
                MessageBox.Show(" 해당 과목을 입력해 주세요. ");
                this.comboBox1.Focus();
                return;
            }
            if (this.textBox3.Text == "")
            {
                MessageBox.Show(" 해당 반을 입력해 주세요. ");
                this.textBox3.Focus();
                return;
            }
            // Safe to index the last character because the empty case returned above. A class
            // typed as "3반" would be stored as-is and shown as "◈5학년 3반반-영어", so the user must
            // confirm with Yes to keep it.
            if (textBox3.Text[textBox3.Text.Length - 1].ToString() == "반")
            {
                string msg = "반명 뒤에는 반은 빼고 입력해주세요. 반명이 『" + this.textBox3.Text + "』이 맞습니까?";
                kjuclass.Form1 popup = new kjuclass.Form1(2, true, msg, "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Center);
                popup.kju_margin_x = 20;
                popup.kju_image_view = true;
                popup.kju_image_size = new Size(40, 40);
                popup.kju_image = kjuclass.Form1.image_selection.Important;
                popup.kju_Parent_location = this.Location;
                popup.kju_Parent_size = this.Size;
                popup.kju_X_move = -10;
                DialogResult answer = popup.ShowDialog();
                // Both "No" and "Cancel" abandon the add; only Yes continues to the duplicate
                // check.
                if (answer != DialogResult.Yes)
                {
                    popup.Dispose();
                    return;
                }
                popup.Dispose();
            }

            for (int i = 0; i < this.listView1.Items.Count; i++)
            {
                // Built in the same format load_data_to_listview uses, with spaces removed from
                // the class and "동아리" stored as "동아" as they are on insert, so matching text
                // means the same grade-class-subject.
                string entry = "◈" + this.comboBox2.Text + "학년 " + this.textBox3.Text.Replace(" ", "") + "반-" + this.comboBox1.Text.Replace("동아리", "동아");
                if (this.listView1.Items[i].Text == entry)
                {
                    MessageBox.Show(" 이미 등록된 '학년-반-과목' 입니다. ");
                    this.textBox3.Focus();
                    this.textBox3.SelectAll();
                    return;
                }
            }
            // Values are bound by position: OleDb ignores the "?" names, so the four AddWithValue
            // calls must stay in column order jname, jyear, jban, jsubj. jno is put into the SQL
            // text, and both term flags are stored as '1'.
            OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=.\\" + this.userdir + "\\jundam.mdb");
            oleDbConnection.Open();
            OleDbCommand insertCmd = new OleDbCommand("insert into jundam(jno, jname, jyear, jban, jsubj, hakgi1, hakgi2) values(" + this.jjno.ToString() + ", ?, ?, ?, ?, '1', '1')", oleDbConnection);
            insertCmd.Parameters.AddWithValue("?", this.jundamname.Replace(" ", ""));
            insertCmd.Parameters.AddWithValue("?", this.comboBox2.Text);
            insertCmd.Parameters.AddWithValue("?", this.textBox3.Text.Replace(" ", ""));
            insertCmd.Parameters.AddWithValue("?", this.comboBox1.Text.Replace("동아리", "동아"));
            insertCmd.ExecuteNonQuery();
            oleDbConnection.Close();
            // Reloading at once makes the next duplicate check see the new row; focus goes back to
            // the class box so several classes can be entered in a row.
            this.load_data_to_listview();
            this.textBox3.Focus();
            this.textBox3.SelectAll();
            jundamsubj_changed = true;
        }

        /// <summary>
        /// Each entry is "jnoレnameレgradeレclassレsubjectレhakgi1レhakgi2". Entries with fewer than
        /// seven fields are skipped, and fields[5] and fields[6] are not used because the insert
        /// always writes '1','1'. Unlike button7_Click, the subject is inserted without the "동아리"
        /// to "동아" step.
        /// </summary>
        private void add_jundam_ban(List<string> entries)
        {
            OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=.\\" + userdir + "\\jundam.mdb");
            connection.Open();
            foreach (string entry in entries)
            {
                string[] fields = entry.Split('レ');
                if (fields.Length >= 7)
                {
                    bool listed = false;
                    // This only checks rows already shown in listView1, which is not reloaded
                    // inside the loop. Duplicates within entries get past this check and are
                    // removed by fix_jundam_jungbok_reg afterwards.
                    for (int i = 0; i < this.listView1.Items.Count; i++)
                    {
                        // Same display format as load_data_to_listview, with class spaces removed
                        // so that it matches what the insert below stores.
                        string text = "◈" + fields[2] + "학년 " + fields[3].Replace(" ", "") + "반-" + fields[4];
                        if (this.listView1.Items[i].Text == text)
                        {
                            listed = true;
                        }
                    }
                    if (!listed)
                    {
                        // fields[0] goes into the SQL text as the jno value, so it must be a
                        // number; load_webnae always supplies "1".
                        OleDbCommand insertCmd = new OleDbCommand("insert into jundam(jno, jname, jyear, jban, jsubj, hakgi1, hakgi2) values(" + fields[0] + ", ?, ?, ?, ?, '1', '1')", connection);
                        insertCmd.Parameters.AddWithValue("?", fields[1].Replace(" ", ""));
                        insertCmd.Parameters.AddWithValue("?", fields[2]);
                        insertCmd.Parameters.AddWithValue("?", fields[3].Replace(" ", ""));
                        insertCmd.Parameters.AddWithValue("?", fields[4]);
                        insertCmd.ExecuteNonQuery();
                        jundamsubj_changed = true;
                    }
                }
            }
            // Deduplication runs on the still-open connection before Close, and the list is
            // reloaded afterwards so it shows the rebuilt table.
            fix_jundam_jungbok_reg(connection);
            connection.Close();
            this.load_data_to_listview();
            this.textBox3.Focus();
            this.textBox3.SelectAll();
        }

        /// <summary>
        /// Each row becomes "◈{jyear}학년 {jban}반-{jsubj}"; for example jyear 3, jban 2, jsubj 영어
        /// gives "◈3학년 2반-영어". The delete handler parses this text back and the duplicate checks
        /// and upload compare against it, so any change to the format must be made in all of them.
        /// </summary>
        private void load_data_to_listview()
        {
            this.listView1.Items.Clear();
            OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=.\\" + this.userdir + "\\jundam.mdb");
            oleDbConnection.Open();
            // Only rows with this form's jno are shown, while fix_jundam_jungbok_reg works on the
            // whole table.
            OleDbCommand oleDbCommand = new OleDbCommand("Select jyear, jban, jsubj From jundam where jno = " + this.jjno.ToString() + " order by jyear, jban", oleDbConnection);
            OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                ListViewItem listViewItem = new ListViewItem(new string[]
                {
                    "◈" + oleDbDataReader[0].ToString() + "학년 " + oleDbDataReader[1].ToString() + "반-" + oleDbDataReader[2].ToString()
                });
                this.listView1.Items.Add(listViewItem);
            }
            oleDbDataReader.Close();
            oleDbConnection.Close();
        }

        /// <summary>
        /// Reads every row of jundam, for every jno, and keeps the first row for each exact
        /// seven-column key. It then deletes all rows and inserts the kept rows back. Two rows that
        /// differ in any column, even only in hakgi1, both survive. Rows return in the order the
        /// reader produced them.
        /// </summary>
        private void fix_jundam_jungbok_reg(OleDbConnection connection)
        {
            List<string> rows = new List<string>();
            OleDbCommand selectCmd = new OleDbCommand("Select jno, jname, jyear, jban, jsubj, hakgi1, hakgi2 From jundam", connection);
            OleDbDataReader reader = selectCmd.ExecuteReader();
            while (reader.Read())
            {
                // The key is split again on 'レ' below, so this relies on no column value
                // containing 'レ'.
                string row = reader[0].ToString() + "レ" + reader[1].ToString() + "レ" + reader[2].ToString() + "レ" + reader[3].ToString() + "レ" + reader[4].ToString() + "レ" + reader[5].ToString() + "レ" + reader[6].ToString();
                if (!rows.Contains(row))
                {
                    rows.Add(row);
                }
            }
            reader.Close();
            // From here the table is empty until the loop below has re-inserted every kept row.
            new OleDbCommand("delete from jundam", connection).ExecuteNonQuery();
            foreach (string row in rows)
            {
                string[] fields = row.Split('レ');
                // jno is again placed into the SQL text, the other six values are bound by
                // position, so the AddWithValue order must match the column list.
                OleDbCommand insertCmd = new OleDbCommand("insert into jundam (jno, jname, jyear, jban, jsubj, hakgi1, hakgi2) values(" + fields[0] + ", ?, ?, ?, ?, ?, ?)", connection);
                insertCmd.Parameters.AddWithValue("?", fields[1]);
                insertCmd.Parameters.AddWithValue("?", fields[2]);
                insertCmd.Parameters.AddWithValue("?", fields[3]);
                insertCmd.Parameters.AddWithValue("?", fields[4]);
                insertCmd.Parameters.AddWithValue("?", fields[5]);
                insertCmd.Parameters.AddWithValue("?", fields[6]);
                insertCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The delete menu opens only when a row is selected, placed slightly right of and above
        /// the pointer.
        /// </summary>
        private void listView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.listView1.SelectedItems.Count > 0)
            {
                this.contextMenuStrip1.Show(this.listView1, new Point(e.X + 7, e.Y - 10));
            }
        }

        /// <summary>
        /// Works only on the display text. For "◈3학년 2반-영어", Split(' ')[1] is "2반-영어", splitting
        /// that on '-' gives "2반" and "영어", dropping the last character gives class "2", and
        /// Text[1] gives grade "3". This relies on a one-character grade and on class text with no
        /// space or '-'; inserts strip spaces, and textBox3 blocks and rejects '-'.
        /// </summary>
        private void 삭제ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=.\\" + this.userdir + "\\jundam.mdb");
            oleDbConnection.Open();
            for (int i = 0; i < this.listView1.SelectedItems.Count; i++)
            {
                string[] classAndSubject = this.listView1.SelectedItems[i].Text.Split(new char[]
                {
                    ' '
                })[1].Split(new char[]
                {
                    '-'
                });
                // The jno filter limits deletion to this form's rows; every matching grade, class
                // and subject row is removed, not just one.
                OleDbCommand deleteCmd = new OleDbCommand("delete from jundam where jyear = ? and jban = ? and jsubj = ? and jno = " + this.jjno.ToString(), oleDbConnection);
                deleteCmd.Parameters.AddWithValue("?", this.listView1.SelectedItems[i].Text[1].ToString());
                deleteCmd.Parameters.AddWithValue("?", classAndSubject[0].Substring(0, classAndSubject[0].Length - 1));
                deleteCmd.Parameters.AddWithValue("?", classAndSubject[1]);
                deleteCmd.ExecuteNonQuery();
            }
            oleDbConnection.Close();
            // The list is rebuilt once, after all selected rows have been deleted. Rebuilding
            // inside the loop would clear SelectedItems while the loop still reads them.
            this.load_data_to_listview();
            jundamsubj_changed = true;
        }

        /// <summary>
        /// Writes the value after a five-character marker prefix, as UTF-16, replacing any existing
        /// file. get_amfromfile detects this prefix and returns the text after it unchanged.
        /// </summary>
        private void make_armh_withhangle(string juso, string filename)
        {
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
            string armh = "ロヲレ98" + juso;
            using (StreamWriter sw = new StreamWriter(filename, false, System.Text.Encoding.Unicode))
            {
                sw.Write(armh);
            }
        }


        /// <summary>
        /// Builds a UTF-16 string that get_amfromstring can read back. It holds a four-character
        /// header, random filler, and each character of juso shifted up by buho and inserted at a
        /// position computed from filler characters. The stg and rand_Do values from the switch and
        /// the range checks below only fill header characters 0 and 1, which get_amfromstring does
        /// not read.
        /// </summary>
        private void make_armh_withhangle_old(string juso, string filename)
        {
            int rand_Do = juso.Length + filename.Length + 18058;
            int stg = 0;
            switch (rand_Do)
            {
                default:
                    break;
                case 18066:
                    int stg1 = stg - 2;
                    int stg2 = 704 + stg;
                    int stg3 = 505 - stg;
                    int stg4 = 201 + stg;
                    int stg11 = stg3 - stg1;
                    int stg12 = stg3 - stg;
                    int stg13 = stg4 + stg;
                    int stg14 = stg2 - stg1;
                    int stg15 = stg3 + stg1 + stg4;
                    int stg16 = stg4 + stg2;
                    stg = stg11 + stg12;
                    stg += stg13 - stg15;
                    stg += stg14 + stg12;
                    stg += stg11 - stg13;
                    stg += stg16 + stg1;
                    stg += stg15 + stg13 + stg12;
                    stg += stg14 + stg11 + stg16;
                    stg += stg11 + stg13 + 1400;
                    stg += stg15 + stg13 + stg12;
                    stg += stg14 + stg11;
                    stg += stg11 + stg13;
                    stg += stg15 + stg13 + stg12;
                    stg += stg14 + stg11 - 200;
                    stg += stg11 + stg13;
                    stg += stg15 + stg13;
                    stg += stg16 + stg15 + 670;
                    break;
                case 18067:
                    int stg5 = stg - 2;
                    int stg6 = 704 + stg;
                    int stg7 = 505 - stg;
                    int stg8 = 201 + stg;
                    int stg17 = stg7 - stg5;
                    int stg18 = stg7 - stg;
                    int stg19 = stg8 + stg;
                    int stg20 = stg6 - stg5;
                    int stg21 = stg7 + stg5 + stg8;
                    int stg22 = stg8 + stg6;
                    stg = stg17 + stg18;
                    stg += stg19 - stg21;
                    stg += stg20 + stg17;
                    stg += stg20 + stg17 - 100;
                    stg += stg20 + stg18;
                    stg += stg17 - stg19;
                    stg += stg22 + stg5;

                    stg += stg21 + stg19 + stg18;
                    stg += stg17 + stg19;
                    stg += stg17 + stg19;
                    stg += stg21 + stg19 + stg18;
                    stg += stg20 + stg17 + stg22;
                    stg += stg17 + stg19 + 1200;
                    stg += stg21 + stg19 + stg18;
                    stg += stg21 + stg19;
                    stg += stg22 + stg21 + 630;
                    break;
                case 18068:
                    int stg9 = stg - 2;
                    int stg10 = 704 + stg;
                    int stg23 = 505 - stg;
                    int stg24 = 201 + stg;
                    int stg25 = stg23 - stg9;
                    int stg26 = stg23 - stg;
                    int stg27 = stg24 + stg;
                    int stg28 = stg10 - stg9;
                    int stg29 = stg23 + stg9 + stg24;
                    int stg30 = stg24 + stg10;
                    stg = stg25 + stg26;
                    stg += stg27 - stg29;
                    stg += stg28 + stg25;

                    stg += stg25 + stg27 + 1600;
                    stg += stg29 + stg27 + stg26;
                    stg += stg28 + stg25 - 300;
                    stg += stg28 + stg26;
                    stg += stg25 - stg27;
                    stg += stg30 + stg9;
                    stg += stg29 + stg27 + stg26;
                    stg += stg25 + stg27;
                    stg += stg29 + stg27;
                    stg += stg25 + stg27;
                    stg += stg29 + stg27 + stg26;
                    stg += stg28 + stg25 + stg30;
                    stg += stg30 + stg29 + 680;
                    break;
                case 18069:
                    int stg31 = stg - 2;
                    int stg32 = 704 + stg;
                    int stg33 = 505 - stg;
                    int stg34 = 201 + stg;
                    int stg35 = stg33 - stg31;
                    int stg36 = stg33 - stg;
                    int stg37 = stg34 + stg;
                    int stg38 = stg32 - stg31;
                    int stg39 = stg33 + stg31 + stg34;
                    int stg40 = stg34 + stg32;
                    stg = stg35 + stg36;
                    stg += stg37 - stg39;
                    stg += stg38 + stg35;
                    stg += stg35 + stg37;
                    stg += stg35 - stg37;
                    stg += stg40 + stg31;
                    stg += stg39 + stg37 + stg36;
                    stg += stg35 + stg37;
                    stg += stg39 + stg37;
                    stg += stg39 + stg37 + stg36;
                    stg += stg38 + stg35 + stg40;
                    stg += stg35 + stg37 + 1410;
                    stg += stg39 + stg37 + stg36;
                    stg += stg38 + stg35 - 300;
                    stg += stg38 + stg36;
                    stg += stg40 + stg39 + 690;
                    break;
            }

            // Filler: 60 characters drawn from a narrow range, then two characters per step for
            // juso.Length*5+61 steps. This keeps the string long enough for the insert positions
            // computed below.
            StringBuilder vv = new StringBuilder(700);
            Random rd = new Random();
            for (int i = 0; i < 60; i++)
            {
                stg += 1;
                vv.Append(Convert.ToChar(rd.Next(9033, 9041)));
            }
            int seed = juso.Length * 5 + 60;
            for (int i = 0; i <= seed; i++)
            {
                stg -= 1;
                vv.Append(Convert.ToChar(rd.Next(9033, 9123)));
                vv.Append(Convert.ToChar(rd.Next(21593, 64204)));
            }
            if (stg < 9033)
            {
                stg = 9033;
                rand_Do = 9040;
            }
            else if (stg < 9038)
            {
                stg = 9035;
                rand_Do = 9036;
            }
            else if (stg < 9040)
            {
                stg = 9037;
                rand_Do = 9042;
            }
            else
            {
                stg = 9041;
                rand_Do = 9034;
            }
            // Header character 2 holds the shift added to each juso character, and character 3
            // holds juso.Length plus 9030. get_amfromstring reverses both.
            int buho = rd.Next(33, 43);
            vv.Insert(0, Convert.ToChar(stg));
            vv.Insert(1, Convert.ToChar(rand_Do));
            vv.Insert(2, Convert.ToChar(buho));
            vv.Insert(3, Convert.ToChar(juso.Length + 9030));
            // The first insert position is character 4 minus 9030 plus 60. Each later one adds
            // character start minus 9030, with start = 5, 6, and so on. The reader walks the same
            // indexes to find each character.
            int in1 = Convert.ToInt32(vv[4]) - 9030 + 60;
            int start = 4;
            for (int i = 0; i < juso.Length; i++)
            {
                if (start != 4)
                    in1 += Convert.ToInt32(vv[start]) - 9030;
                seed = Convert.ToInt32(juso[i]) + buho;
                vv.Insert(in1, Convert.ToChar(seed));
                start += 1;
            }
            if (File.Exists(filename))
            {
                try
                { File.Delete(filename); }
                catch { }
            }
            using (StreamWriter sw = new StreamWriter(filename, false, System.Text.Encoding.Unicode))
            {
                sw.Write(vv.ToString());
            }
        }

        /// <summary>
        /// Reads the whole file as UTF-16 before deleting it, and deletes only when the file name
        /// contains "webdown"; errors from that delete are ignored.
        /// </summary>
        private string get_amfromfile(string filename)
        {
            string fileview = "";

            using (StreamReader sr = new StreamReader(filename, System.Text.Encoding.Unicode))
            {
                fileview = sr.ReadToEnd();
            }

            try
            {
                if (filename.Contains("webdown"))
                {
                    File.Delete(filename);
                }
            }
            catch { }
            // Text that starts with the marker written by make_armh_withhangle is returned without
            // it. Any other text, including text shorter than five characters, goes to
            // get_amfromstring, which needs at least five characters to read its header.
            if (fileview.Length >= 5)
            {
                if (fileview.Substring(0, 5) == "ロヲレ98")
                {
                    return fileview.Substring(5);
                }
                else
                {
                    return get_amfromstring(fileview);
                }
            }
            else
            {
                return get_amfromstring(fileview);
            }
        }

        /// <summary>
        /// Reverses make_armh_withhangle_old. Character 2 is the shift, character 3 minus 9030 is
        /// the count, and each position is found as in the writer. Example: if character 3 minus
        /// 9030 is 2, character 4 minus 9030 is 5, and character 5 minus 9030 is 4, the characters
        /// at 65 and 69 are read, each minus the shift.
        /// </summary>
        private string get_amfromstring(string armho)
        {
            string fileview = armho;
            int rand_Do;
            int the3 = Convert.ToInt32(fileview[2]);
            int the4 = Convert.ToInt32(fileview[3]) - 9030;
            string jusostring = "";
            int start = Convert.ToInt32(fileview[4]) - 9030 + 60;
            int inc = 4;

            for (int i = 0; i < the4; i++)
            {
                if (inc != 4)
                    start += Convert.ToInt32(fileview[inc]) - 9030;
                rand_Do = Convert.ToInt32(fileview[start]) - the3;
                jusostring = jusostring + Convert.ToChar(rand_Do);
                inc += 1;
            }

            return jusostring;

        }

        /// <summary>
        /// Selecting everything on click means typing replaces the previous class instead of
        /// appending to it.
        /// </summary>
        private void textBox3_MouseUp(object sender, MouseEventArgs e)
        {
            textBox3.SelectAll();
        }

        /// <summary>
        /// Rebuilds the subject list for the chosen grade: grades 1–2 get their own short list, 3–4
        /// a longer one, and any other value, meaning 5 or 6 here, adds 실과. The previous subject
        /// choice is dropped, so the subject must be picked again after the grade changes.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBox1.Items.Clear();
            if (comboBox2.Text == "1" || comboBox2.Text == "2")
            {
                comboBox1.Items.Add("국어");
                comboBox1.Items.Add("수학");
                comboBox1.Items.Add("안전");
                comboBox1.Items.Add("자율");
                comboBox1.Items.Add("동아리");
                comboBox1.Items.Add("봉사");
                comboBox1.Items.Add("진로");
            }
            else if (comboBox2.Text == "3" || comboBox2.Text == "4")
            {
                comboBox1.Items.Add("영어");
                comboBox1.Items.Add("체육");
                comboBox1.Items.Add("음악");
                comboBox1.Items.Add("과학");
                comboBox1.Items.Add("도덕");
                comboBox1.Items.Add("미술");
                comboBox1.Items.Add("사회");
                comboBox1.Items.Add("국어");
                comboBox1.Items.Add("수학");
                comboBox1.Items.Add("자율");
                comboBox1.Items.Add("동아리");
                comboBox1.Items.Add("봉사");
                comboBox1.Items.Add("진로");
            }
            else
            {
                comboBox1.Items.Add("영어");
                comboBox1.Items.Add("체육");
                comboBox1.Items.Add("음악");
                comboBox1.Items.Add("과학");
                comboBox1.Items.Add("실과");
                comboBox1.Items.Add("도덕");
                comboBox1.Items.Add("미술");
                comboBox1.Items.Add("사회");
                comboBox1.Items.Add("국어");
                comboBox1.Items.Add("수학");
                comboBox1.Items.Add("자율");
                comboBox1.Items.Add("동아리");
                comboBox1.Items.Add("봉사");
                comboBox1.Items.Add("진로");
            }
            this.comboBox1.Focus();

        }

        /// <summary>
        /// An empty list is refused with a warning. Otherwise the user confirms, the list is
        /// uploaded, and setting DialogResult closes the modal form with OK.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (listView1.Items.Count < 1)
            {
                show_popup_message("등록된 전담 과목이 없습니다.\r\n학년-반-과목을 선택하신 후에 《과목-반추가》 버튼을 클릭해서 전담과목을 등록해 주세요.", kjuclass.Form1.image_selection.Warring);
                return;
            }

            string msg = "선생님께서 수업하실 반이 모두 등록되었는지 확인하시고 저장하시려면 확인을 클릭하세요.";
            kjuclass.Form1 popup = new kjuclass.Form1(2, true, msg, "확인", "취소", "취소", kjuclass.Form1.poptext_aligion.Center);
            popup.kju_margin_x = 20;
            popup.kju_image_view = true;
            popup.kju_image_size = new Size(40, 40);
            popup.kju_image = kjuclass.Form1.image_selection.Important;
            popup.kju_Parent_location = this.Location;
            popup.kju_Parent_size = this.Size;
            popup.kju_X_move = -10;
            DialogResult answer = popup.ShowDialog();
            // No and Cancel return and leave the form open so the list can still be edited.
            if (answer != DialogResult.Yes)
            {
                popup.Dispose();
                if (answer == DialogResult.No)
                {
                    return;
                }
                else if (answer == DialogResult.Cancel)
                {
                    return;
                }
            }
            popup.Dispose();
            // The bool returned by the upload is not checked; the form closes with OK either way.
            upload_jundamreg();

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Opens a separate database file in the working directory, whose password is produced by
        /// get_amfromfile from logdbarm.smp. Adds a usd row for this teacher with aban fixed to
        /// '전담', ayear '0' and jno from jjno.
        /// </summary>
        private void save_usd_data()
        {
            OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=" + this.get_amfromfile(@"logdbarm.smp") + ";Data Source=susd.smd");
            oleDbConnection.Open();
            OleDbCommand insertCmd = new OleDbCommand("insert into usd(ahak, aban, aname, jiyuk, jno, ayear) values(?, '전담', ?, ?, " + jjno.ToString() + ", '0')", oleDbConnection);
            insertCmd.Parameters.AddWithValue("?", this.loghak);
            insertCmd.Parameters.AddWithValue("?", this.jundamname);
            insertCmd.Parameters.AddWithValue("?", this.logjiyuk);
            insertCmd.ExecuteNonQuery();
            oleDbConnection.Close();
        }

        /// <summary>
        /// The designer hides this button. It wipes this teacher's rows and closes the form with
        /// DialogResult.No.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            dell_jundamdata();
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Deletes this jno's jundam rows and every row of yearyc1 and yearyc2, which have no jno
        /// filter, then marks the data as changed.
        /// </summary>
        private void dell_jundamdata()
        {
            OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=.\\" + this.userdir + "\\jundam.mdb");
            oleDbConnection.Open();
            new OleDbCommand("delete from jundam where jno = " + this.jjno.ToString(), oleDbConnection).ExecuteNonQuery();
            new OleDbCommand("delete from yearyc1", oleDbConnection).ExecuteNonQuery();
            new OleDbCommand("delete from yearyc2", oleDbConnection).ExecuteNonQuery();
            oleDbConnection.Close();
            jundamsubj_changed = true;
        }

        private void jundam_login_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void jundam_login_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// After a subject is chosen, focus moves on to the class box, following the grade →
        /// subject → class entry order.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.textBox3.Focus();
            this.textBox3.SelectAll();
        }
        /// <summary>
        /// Modal message popup placed relative to this form's location and size; it is disposed
        /// after it closes, and its result is not used.
        /// </summary>
        private void show_popup_message(string message, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 popup = new kjuclass.Form1(1, true, message, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.Center);
            popup.kju_margin_x = 20;
            popup.kju_image_view = true;
            popup.kju_image_size = new Size(40, 40);
            popup.kju_image = icon;
            popup.kju_Parent_location = this.Location;
            popup.kju_Parent_size = this.Size;
            popup.kju_X_move = -10;
            popup.ShowDialog();
            popup.Dispose();
        }

        /// <summary>
        /// Lower-cases the class text and clears it if it contains any listed character, which also
        /// catches pasted text that KeyPress never saw. Cancel is not set, so focus still moves. A
        /// click on the add button then finds the box empty and stops at the "반을 입력" message.
        /// </summary>
        private void textBox3_Validating(object sender, CancelEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            textBox.Text = textBox.Text.ToLower();
            string[] specialCharacters = { "'", "^", "#", "*", "_", "-", ",", ".", "!", "~", "@", "$", "%", "(", ")", "+", "{", "[", "}", "]", "|", @"\", ";", ":", "\"", "<", ">" };
            foreach (string special in specialCharacters)
            {
                if (textBox.Text.Contains(special))
                {
                    MessageBox.Show("반명에는 특수문자가 포함될 수 없습니다. 특수문자를 빼고 다시 입력해주세요.");
                    textBox.Text = "";
                    textBox.Focus();
                    return;
                }
            }

        }

        /// <summary>
        /// The web fetch runs once the form is visible, not in the constructor, so the locally
        /// stored rows are already shown while it runs.
        /// </summary>
        private void jundam_login_Shown(object sender, EventArgs e)
        {
            this.load_webnae();
        }

        /// <summary>
        /// Returns at once when there is no internet connection, leaving only the local rows.
        /// </summary>
        private void load_webnae()
        {
            if (!dravalio.schoolmaster.smhamsu.Class1.IsConnectedToInternet())
            {
                return;
            }
            // Allowed short subject codes come from key "6" of the "subj" section in orid.ini. A
            // "창" in that list expands to the five codes 자, 동, 봉, 진 and 안 before splitting on
            // commas.
            List<string> subjectCodes = new List<string>(inicls.IniControl.getIni(".\\orid.ini", "subj", "6").Replace("창", "자,동,봉,진,안").Split(','));
            dravalio.schoolmaster.tukbulsil.Form1 tukbulsilForm = new dravalio.schoolmaster.tukbulsil.Form1(1);
            string webText = tukbulsilForm.load_tukbulsil_webdb();
            tukbulsilForm.Dispose();
            // The web text is split on 'ム' and its second part holds one block per teacher,
            // separated by 'コ'. Each block is "nameヲitems" with items separated by 'レ'. Nothing
            // happens when there is no second part.
            string[] parts = webText.Split('ム');
            if (parts.Length >= 2)
            {
                string[] teachers = parts[1].Split('コ');
                foreach (string teacher in teachers)
                {
                    string[] nameAndItems = teacher.Split('ヲ');
                    string hakgi = "0";
                    // The name may end in "1학기" or "2학기"; that suffix is removed before comparing
                    // with jundamname. Blocks without a 'ヲ' part, or for another teacher, are
                    // skipped.
                    string name = get_jundamname(nameAndItems[0], ref hakgi);
                    if (nameAndItems.Length >= 2 && this.jundamname == name)
                    {
                        string[] items = nameAndItems[1].Split('レ');
                        foreach (string item in items)
                        {
                            string[] fields = item.Split('_');
                            // Each item must have at least five '_' fields: [2] grade, [3] class,
                            // [4] short subject code. Items whose code is not in subjectCodes are
                            // ignored.
                            if (fields.Length >= 5 && subjectCodes.Contains(fields[4]))
                            {
                                // Builds the seven-field entry add_jundam_ban expects, with jno
                                // "1", the short code expanded by convert_tolongname and both term
                                // flags "1".
                                string entry = "1レ" + name + "レ" + fields[2] + "レ" + fields[3] + "レ" + dravalio.schoolmaster.smhamsu.Class1.convert_tolongname(fields[4]) + "レ1レ1";
                                web_entries.Add(entry);
                            }
                        }
                    }
                }
                // Sorting only orders the inserts. Duplicates within the list are removed later by
                // fix_jundam_jungbok_reg inside add_jundam_ban.
                web_entries.Sort();
                add_jundam_ban(web_entries);
            }
        }

        /// <summary>
        /// Names of four or more characters ending in "1학기" or "2학기" lose that suffix and set hakgi
        /// to its digit; for example "AB2학기" returns "AB" with hakgi "2". All other names come back
        /// unchanged with hakgi "0". The length check keeps at least one character before the
        /// suffix.
        /// </summary>
        private string get_jundamname(string name, ref string hakgi)
        {
            if (name.Length >= 4)
            {
                string term = name.Substring(name.Length - 3);
                if (term == "1학기" || term == "2학기")
                {
                    hakgi = term[0].ToString();
                    return name.Substring(0, name.Length - 3);
                }
                else
                {
                    hakgi = "0";
                    return name;
                }
            }
            else
            {
                hakgi = "0";
                return name;
            }
        }

        /// <summary>
        /// Turns each list item into "grade_class_subjectInitial". For example, "◈3학년 2반-영어" gives
        /// "3_2_영" and the 창체 entry gives "0_0_창". Items are joined with 'レ' after
        /// "jundamnameヲ", and the trailing separator is trimmed.
        /// </summary>
        private bool upload_jundamreg()
        {
            string entry = jundamname + "ヲ";
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                // Drops the leading "◈", then turns "학년 " and "반-" into separators. For example
                // "◈3학년 2반-영어" becomes "3レ2レ영어" and splits into ["3", "2", "영어"]. Rows that do not
                // split into at least three parts are left out.
                string[] fields = listView1.Items[i].Text.Substring(1).Replace("학년 ", "レ").Replace("반-", "レ").Split('レ');
                if (fields.Length >= 3)
                {
                    entry = entry + fields[0] + "_" + fields[1] + "_" + fields[2][0].ToString() + "レ";
                }
            }
            entry = entry.TrimEnd('レ');
            // The finished string is passed to Form_smhamsu, and this method returns whatever
            // jundamreg_load_and_save returns.
            dravalio.schoolmaster.smhamsu.Form_smhamsu smhamsuForm = new dravalio.schoolmaster.smhamsu.Form_smhamsu(1, this.Location, this.Size);
            return smhamsuForm.jundamreg_load_and_save(entry);
        }

        /// <summary>
        /// The 창체 (all-grade activities) entry has grade and class "0". It is detected by its
        /// display text "◈0학년 0반-창체" so it is added only once.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.listView1.Items.Count; i++)
            {
                if (this.listView1.Items[i].Text == "◈0학년 0반-창체")
                {
                    MessageBox.Show("창체(동아리)는 이미 등록되었습니다.");
                    return;
                }
            }


            OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=.\\" + userdir + "\\jundam.mdb");
            connection.Open();
            // Grade '0', class '0' and subject '창체' are fixed literals, so load_data_to_listview
            // shows this row as exactly the text checked above.
            OleDbCommand insertCmd = new OleDbCommand("insert into jundam(jno, jname, jyear, jban, jsubj, hakgi1, hakgi2) values(" + this.jjno.ToString() + ", ?, '0', '0', '창체', '1', '1')", connection);
            insertCmd.Parameters.AddWithValue("?", this.jundamname.Replace(" ", ""));
            insertCmd.ExecuteNonQuery();
            connection.Close();
            this.load_data_to_listview();
            jundamsubj_changed = true;
        }

        /// <summary>
        /// Blocks six characters as they are typed. '-' would break the split in the delete
        /// handler, and '_' is the field separator of the upload string. Other special characters
        /// are caught later by textBox3_Validating.
        /// </summary>
        private void textBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\'')
                e.Handled = true;
            else if (e.KeyChar == '^')
                e.Handled = true;
            else if (e.KeyChar == '#')
                e.Handled = true;
            else if (e.KeyChar == '*')
                e.Handled = true;
            else if (e.KeyChar == '_')
                e.Handled = true;
            else if (e.KeyChar == '-')
                e.Handled = true;
        }


    }
}
