/*
 * Tests the jundam_login dialog end to end. Each test seeds rows into a user's jundam table
 * through Sql, then opens the form either with four values or with none, so that it reads usd.ini.
 * It drives the controls inside Show and then checks the listed entries, the table rows, the
 * recorded Messages and Jundamsubj_changed. Replies to prompts are queued in Answers before the
 * form opens, in the order the prompts will appear. Files written under WebFolder supply the data
 * that showing and confirming read and rewrite.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using yeti.schoolmaster.login_com;

namespace jundam_tests
{
    public class JobTests : DialogTest
    {
        /// <summary>
        /// Matches the name column of the rows that Seed inserts for this teacher, and is the
        /// fourth value Open passes.
        /// </summary>
        private const string Teacher = "김영희";

        private static jundam_login Open()
        {
            return new jundam_login("서울", "한빛초등학교", "user1", Teacher);
        }

        /// <summary>
        /// Each row is "jno|name|grade|class|subject", and the first field must parse as an int.
        /// The last two columns are always '1', so "1|김영희|3|2|영어" is stored as 1|김영희|3|2|영어|1|1. A
        /// row with fewer than five fields throws.
        /// </summary>
        private static void Seed(string user, params string[] rows)
        {
            foreach (string row in rows)
            {
                string[] v = row.Split('|');
                Sql(user, "insert into jundam values (?, ?, ?, ?, ?, '1', '1')", int.Parse(v[0]), v[1], v[2], v[3], v[4]);
            }
        }

        [Fact]
        public void OpenWithFourValues_ListsOnlyJno1RowsByGradeThenClass()
        {
            // The rows are seeded out of order, and one has jno 2. The expected list is sorted by
            // grade and then class (1-1, 3-1, 3-2), and the jno 2 row is absent.
            Seed("user1", "1|김영희|3|2|영어", "1|김영희|1|1|국어", "2|박철수|2|1|수학", "1|김영희|3|1|체육");
            jundam_login form = Open();
            Show(form, () => Assert.Equal(new[] { "◈1학년 1반-국어", "◈3학년 1반-체육", "◈3학년 2반-영어" }, Listed(form)));
        }

        [Fact]
        public void OpenWithNoArguments_TakesTheFourValuesFromUsdIni()
        {
            // usd.ini supplies the region, school, user and name. The user folder and its table
            // must exist before the no-argument constructor runs, or there is nothing to list.
            File.WriteAllText("usd.ini", "[login]\nahak=한빛초\njiyuk=서울\nuser=user2\naname=박철수\n");
            Directory.CreateDirectory("user2");
            Sql("user2", File.ReadAllText("jundam.sql"));
            Seed("user2", "1|박철수|4|3|음악");
            jundam_login form = new jundam_login();
            Show(form, () =>
            {
                Assert.Equal(new[] { "◈4학년 3반-음악" }, Listed(form));
                // button3 adds the activities entry, which is stored with grade 0, class 0 and
                // subject 창체.
                Find<Button>(form, "button3").PerformClick();
            });
            Assert.Equal(new[] { "박철수|0|0|창체" }, Sql("user2", "select jname, jyear, jban, jsubj from jundam where jsubj = '창체'"));
        }

        [Fact]
        public void PickingAGrade_FillsTheSubjectsOfThatGrade()
        {
            jundam_login form = Open();
            Show(form, () =>
            {
                ComboBox grade = Find<ComboBox>(form, "comboBox2");
                ComboBox subjects = Find<ComboBox>(form, "comboBox1");
                grade.SelectedItem = "2";
                // Grade 2 gives exactly this list in this order. Grade 4 has 영어 but neither 실과 nor
                // 안전, and only grade 6 of these three brings in 실과.
                Assert.Equal(new[] { "국어", "수학", "안전", "자율", "동아리", "봉사", "진로" }, subjects.Items.Cast<string>());
                grade.SelectedItem = "4";
                Assert.Contains("영어", subjects.Items.Cast<string>());
                Assert.DoesNotContain("실과", subjects.Items.Cast<string>());
                Assert.DoesNotContain("안전", subjects.Items.Cast<string>());
                grade.SelectedItem = "6";
                Assert.Contains("실과", subjects.Items.Cast<string>());
            });
        }

        [Fact]
        public void Add_StoresTheEntryWithoutSpaces_AndReloadsTheList()
        {
            // The teacher name has a space in it and the class is padded. The row is stored as 김영희
            // with class 2, and 동아리 is kept as its first two characters, 동아.
            jundam_login form = new jundam_login("서울", "한빛초등학교", "user1", "김 영희");
            Show(form, () =>
            {
                Add(form, "3", "동아리", " 2 ");
                Assert.Equal(new[] { "◈3학년 2반-동아" }, Listed(form));
            });
            Assert.Equal(new[] { "1|김영희|3|2|동아|1|1" }, Sql("user1", "select * from jundam"));
            // A successful add sets the flag and raises no message.
            Assert.True(form.Jundamsubj_changed);
            Assert.Empty(Messages);
        }

        [Fact]
        public void Add_Club동아리Twice_StaysOneRow_WithTheMessage()
        {
            jundam_login form = Open();
            Show(form, () =>
            {
                Add(form, "3", "동아리", "2");
                Add(form, "3", "동아리", "2");
            });
            // The second identical add raises one message and leaves a single row.
            Assert.Equal(new[] { " 이미 등록된 '학년-반-과목' 입니다. " }, Messages);
            Assert.Equal(new[] { "3|2|동아" }, Sql("user1", "select jyear, jban, jsubj from jundam"));
        }

        [Fact]
        public void Add_RefusesEachIncompleteOrRepeatedEntry_WithItsMessage()
        {
            jundam_login form = Open();
            // There is one reply per prompt, in order: OK for each of the three missing grade,
            // subject and class messages. Then No refuses "2반", Yes accepts it on the second try,
            // and the final OK answers the duplicate message.
            Answers.Enqueue(DialogResult.OK);
            Answers.Enqueue(DialogResult.OK);
            Answers.Enqueue(DialogResult.OK);
            Answers.Enqueue(DialogResult.No);
            Answers.Enqueue(DialogResult.Yes);
            Answers.Enqueue(DialogResult.OK);
            Show(form, () =>
            {
                Add(form, null, null, "1");
                Add(form, "3", null, "1");
                Add(form, "3", "영어", "");
                Add(form, "3", "영어", "2반");
                // The first "2반" was answered No, so nothing was stored.
                Assert.Empty(Listed(form));
                Add(form, "3", "영어", "2반");
                // " 1" is trimmed to 1, so the later "1 " counts as a repeat of it.
                Add(form, "3", "영어", " 1");
                Add(form, "3", "영어", "1 ");
            });
            Assert.Equal(new[]
            {
                " 해당 학년을 입력해 주세요. ", " 해당 과목을 입력해 주세요. ", " 해당 반을 입력해 주세요. ",
                "반명 뒤에는 반은 빼고 입력해주세요. 반명이 『2반』이 맞습니까?", "반명 뒤에는 반은 빼고 입력해주세요. 반명이 『2반』이 맞습니까?",
                " 이미 등록된 '학년-반-과목' 입니다. "
            }, Messages);
            // Only the accepted "2반" and the trimmed "1" remain, ordered by class.
            Assert.Equal(new[] { "3|1|영어", "3|2반|영어" }, Sql("user1", "select jyear, jban, jsubj from jundam order by jban"));
        }

        [Fact]
        public void Add_RefusesMoreThanThirtyEntries()
        {
            // Thirty rows for grade 3, classes 1 to 30. The thirty-first add is refused, the count
            // stays 30 and the flag stays false.
            Seed("user1", Enumerable.Range(1, 30).Select(i => "1|김영희|3|" + i + "|영어").ToArray());
            jundam_login form = Open();
            Show(form, () => Add(form, "4", "체육", "1"));
            Assert.Equal(new[] { " 전담교사의 수업과목은 30개 이상은 등록할 수 없습니다. " }, Messages);
            Assert.Equal(new[] { "30" }, Sql("user1", "select count(*) from jundam"));
            Assert.False(form.Jundamsubj_changed);
        }

        [Fact]
        public void ClassName_TypingDropsSpecialCharacters_AndLeavingLowercasesOrClears()
        {
            jundam_login form = Open();
            Show(form, () =>
            {
                TextBox klass = Find<TextBox>(form, "textBox3");
                // Without a window manager no form is active, so SendKeys reaches nothing here: the
                // keys are raised on the box as it raises them, and the box keeps those not handled.
                MethodInfo press = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
                // The letters survive and the six special characters are marked handled. Messages
                // still ends up holding a single entry for the whole run.
                foreach (char key in "A'b^c#d*e_f-g")
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(key);
                    press.Invoke(klass, new object[] { e });
                    // Only unhandled keys are appended, matching what the box would keep from real
                    // typing.
                    klass.Text += e.Handled ? "" : key.ToString();
                }
                klass.Focus();
                Assert.Equal("Abcdefg", klass.Text);
                // Leaving the box lowercases "Abcdefg". Leaving with "1.2" empties the box without
                // adding a second message.
                Find<ComboBox>(form, "comboBox2").Focus();
                Assert.Equal("abcdefg", klass.Text);
                klass.Focus();
                klass.Text = "1.2";
                Find<ComboBox>(form, "comboBox2").Focus();
                Assert.Equal("", klass.Text);
            });
            Assert.Equal(new[] { "반명에는 특수문자가 포함될 수 없습니다. 특수문자를 빼고 다시 입력해주세요." }, Messages);
        }

        [Fact]
        public void AddActivities_ListsItOnce()
        {
            jundam_login form = Open();
            Show(form, () =>
            {
                Find<Button>(form, "button3").PerformClick();
                // The second click raises the already-registered message and adds no row.
                Find<Button>(form, "button3").PerformClick();
                Assert.Equal(new[] { "◈0학년 0반-창체" }, Listed(form));
            });
            Assert.Equal(new[] { "창체(동아리)는 이미 등록되었습니다." }, Messages);
            Assert.Equal(new[] { "1" }, Sql("user1", "select count(*) from jundam"));
        }

        [Fact]
        public void Delete_RemovesTheSelectedEntriesOfThisTeacherOnly()
        {
            Seed("user1", "1|김영희|3|2|영어", "1|김영희|3|1|체육", "1|김영희|1|1|국어", "2|박철수|3|2|영어");
            jundam_login form = Open();
            Show(form, () =>
            {
                ListView list = Find<ListView>(form, "listView1");
                // In sorted order, items 0 and 2 are 1-1 국어 and 3-2 영어. Only 3-1 체육 stays listed,
                // while 박철수's jno 2 row with the same 3-2 영어 survives in the table.
                list.Items[0].Selected = true;
                list.Items[2].Selected = true;
                // The context menu is held in a private field, so reflection reads it.
                ContextMenuStrip menu = (ContextMenuStrip)typeof(jundam_login).GetField("contextMenuStrip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                menu.Items["삭제ToolStripMenuItem"].PerformClick();
                Assert.Equal(new[] { "◈3학년 1반-체육" }, Listed(form));
            });
            Assert.Equal(new[] { "1|3|1|체육", "2|3|2|영어" }, Sql("user1", "select jno, jyear, jban, jsubj from jundam order by jno"));
            Assert.True(form.Jundamsubj_changed);
        }

        [Fact]
        public void Confirm_WithAnEmptyList_WarnsAndStaysOpen()
        {
            jundam_login form = Open();
            DialogResult result = Show(form, () =>
            {
                // With nothing listed, the form stays open with DialogResult None. Show then
                // returns Cancel, and no jundamreg file is written.
                Find<Button>(form, "button1").PerformClick();
                Assert.Equal(DialogResult.None, form.DialogResult);
            });
            Assert.Equal(DialogResult.Cancel, result);
            Assert.StartsWith("등록된 전담 과목이 없습니다.", Assert.Single(Messages));
            Assert.False(File.Exists(Path.Combine(WebFolder, "jundamreg")));
        }

        [Fact]
        public void Confirm_UploadsTheEntryKeepingOtherTeachers_OnlyWhenConfirmed()
        {
            Seed("user1", "1|김영희|3|2|영어", "1|김영희|0|0|창체");
            // As the expected result shows, entries are separated by コ, a name is separated from
            // its items by ヲ, and items are separated by レ.
            File.WriteAllText(Path.Combine(WebFolder, "jundamreg"), "박철수ヲ1_1_국コ김영희ヲ9_9_수コ이민수ヲ2_2_수");
            jundam_login form = Open();
            // The first confirmation gets No, which leaves the file and the form as they were. The
            // second gets Yes, which replaces this teacher's old item in place, keeps the other
            // two teachers' entries and closes with OK.
            Answers.Enqueue(DialogResult.No);
            Answers.Enqueue(DialogResult.Yes);
            DialogResult result = Show(form, () =>
            {
                Find<Button>(form, "button1").PerformClick();
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.Contains("김영희ヲ9_9_수", File.ReadAllText(Path.Combine(WebFolder, "jundamreg")));
                Find<Button>(form, "button1").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("박철수ヲ1_1_국コ김영희ヲ0_0_창レ3_2_영コ이민수ヲ2_2_수", File.ReadAllText(Path.Combine(WebFolder, "jundamreg")));
        }

        [Fact]
        public void Shown_MergesThisTeachersWebEntriesWithAllowedCodes()
        {
            Seed("user1", "1|김영희|3|2|영어");
            // Items listed under both 김영희 and 김영희1학기 are merged, and the doubled 5-1 체 is added
            // only once. 3-2 영 is already present, 4-1 음 is not taken, and 박철수's item is ignored,
            // which leaves four rows.
            File.WriteAllText(Path.Combine(WebFolder, "tukbulsil"),
                "2026ム김영희ヲa_b_3_2_영レa_b_4_1_음レa_b_5_1_체レa_b_5_1_체コ김영희1학기ヲa_b_6_3_체レa_b_1_1_동コ박철수ヲa_b_1_1_영");
            jundam_login form = Open();
            Show(form, () => Assert.Equal(new[] { "◈1학년 1반-동아", "◈3학년 2반-영어", "◈5학년 1반-체육", "◈6학년 3반-체육" }, Listed(form)));
            Assert.Equal(new[] { "4" }, Sql("user1", "select count(*) from jundam"));
            Assert.True(form.Jundamsubj_changed);
        }

        [Fact]
        public void Shown_WithTheServerDown_ChangesNothing()
        {
            Seed("user1", "1|김영희|3|2|영어");
            // The web url points at an unreachable local port, so the list, the flag and Messages
            // all stay unchanged.
            File.WriteAllText("orid.ini", "[subj]\n6=영,체,창\n[web]\nurl=http://127.0.0.1:1/\n");
            jundam_login form = Open();
            Show(form, () => Assert.Equal(new[] { "◈3학년 2반-영어" }, Listed(form)));
            Assert.False(form.Jundamsubj_changed);
            Assert.Empty(Messages);
        }
    }
}
