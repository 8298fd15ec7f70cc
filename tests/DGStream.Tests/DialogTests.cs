/*
 * Drives detailSetupForm through its named controls on a shown form, while MessageBoxes captures
 * the dialogs it raises, and checks the settings file it reads and writes. xUnit builds a fresh
 * form for each test, and Dispose closes that form before the base cleanup. The tests cover
 * loading and applying each tab, checks that block writing, prompts before edits are dropped,
 * folder browsing, the Twitter length check and the send-now buttons.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MimeKit;
using Xunit;

namespace DGStream.Tests
{
    public class DialogTests : ProgramFolder
    {
        private readonly detailSetupForm form = new detailSetupForm();
        private readonly DGStreamIniFile ini = DGStreamIniFile.getInstance();

        /// <summary>
        /// These helpers find controls by their designer names, so renaming a control breaks the
        /// tests.
        /// </summary>
        private void Tab(int index)
        {
            ((TabControl)Find(form, "setupTabControl")).SelectedIndex = index;
        }

        private void Click(string button)
        {
            ((Button)Find(form, button)).PerformClick();
        }

        private void Set(string control, string text)
        {
            Find(form, control).Text = text;
        }

        [Fact]
        public void EachTabLoadsFromTheSettingsAndApplyWritesItBack()
        {
            // Only these keys are overridden here; the port checked below comes from the default
            // settings.
            WriteIni("sendMailHost=smtp.user", "hourlySendMailSubject=user subject", "twitterHour=5", "errorNoticeMin=20");
            form.Show();

            Assert.Equal(SaveFolder, Find(form, "saveFolderTextBox").Text);
            Assert.Equal("smtp.user", Find(form, "sendMailHostTextBox").Text);
            Assert.Equal("2525", Find(form, "sendMailPortTextBox").Text);
            Set("matchingSkipPercentTextBox", "80");
            Set("sendMailPasswordTextBox", "secret");
            // Apply writes the tab at once and then disables itself. The password is stored
            // encrypted, so the raw setting differs from the typed text but decrypts back to it.
            Click("adhibitionButton");
            Assert.Equal(80, ini.getInt("MatchingSkipPercent"));
            Assert.NotEqual("secret", ini.getString("sendMailPassword"));
            Assert.Equal("secret", IniFile.decrypt(ini.getString("sendMailPassword")));
            Assert.False(Find(form, "adhibitionButton").Enabled);

            Tab(1);
            Assert.Equal("user subject", Find(form, "hourlySendMailSubjectTextBox").Text);
            // Stored backslash-n shows as a real line break in the box and is written back as
            // backslash-n.
            Assert.Contains(Environment.NewLine + "平均", Find(form, "hourlySendMailPreContentsTextBox").Text);
            Set("hourlySendMailSubjectTextBox", "new subject");
            Click("adhibitionButton");
            Assert.Equal("new subject", ini.getString("hourlySendMailSubject"));
            Assert.Contains("\\n平均", ini.getString("hourlySendMailPreContents"));

            Tab(2);
            Assert.Equal("5", Find(form, "twitterHourComboBox").Text);
            // This test does not write the interval, so it comes from the existing settings.
            Assert.Equal("6", Find(form, "twitterIntervalComboBox").Text);
            ((ComboBox)Find(form, "twitterIntervalComboBox")).SelectedItem = "12";
            Click("adhibitionButton");
            Assert.Equal(12, ini.getInt("twitterInterval"));

            Tab(3);
            Assert.Equal("20", Find(form, "errorNoticeMinComboBox").Text);
            ((ComboBox)Find(form, "errorNoticeMinComboBox")).SelectedItem = "30";
            Click("okButton");
            Assert.Equal(30, ini.getInt("errorNoticeMin"));
            Assert.False(form.Visible);
        }

        [Fact]
        public void AFailedCheckShowsAMessageAndWritesNothing()
        {
            form.Show();
            string before = File.ReadAllText(IniPath);
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // Five invalid pairs for the first tab, each followed by OK: empty folder, missing
                // folder, non-numeric percent, then 5 and 101, which lie outside 10 to 100.
                foreach (string[] values in new[] { new[] { "", "100" }, new[] { SaveFolder + "/none", "100" },
                    new[] { SaveFolder, "abc" }, new[] { SaveFolder, "5" }, new[] { SaveFolder, "101" } })
                {
                    Set("saveFolderTextBox", values[0]);
                    Set("matchingSkipPercentTextBox", values[1]);
                    Click("okButton");
                }
                Tab(1);
                ((CheckBox)Find(form, "isHourlySendMailCheckBox")).Checked = true;
                Set("hourlySendMailAddressTextBox", "");
                Click("adhibitionButton");

                // Seven messages in all: five from the OK attempts, the rest from the tab switch
                // and applying the hourly tab without an address. Index 1 is the missing folder
                // and index 4 the 101 percent.
                Assert.Equal(7, boxes.Texts.Count);
                Assert.Contains("存在しません", boxes.Texts[1]);
                Assert.Equal("10 - 100の範囲で指定してください。", boxes.Texts[4]);
            }
            Assert.True(form.Visible);
            // The form stays open and the settings text is unchanged, so no failed check wrote
            // anything.
            Assert.Equal(before, File.ReadAllText(IniPath));
        }

        [Fact]
        public void AStoredHourIntervalOrMinutesNotInItsListIsAskedForOnlyWhileItsMailIsOn()
        {
            // 5 hours and 7 minutes are not among the combo choices, so the boxes load without a
            // selection.
            WriteIni("twitterInterval=5", "errorNoticeMin=7");
            form.Show();
            using (MessageBoxes boxes = new MessageBoxes())
            {
                foreach (string[] tab in new[] { new[] { "2", "isTwitterSendMailCheckBox", "twitterSendMailSubjectTextBox" },
                    new[] { "3", "isErrorNoticeCheckBox", "errorNoticeSubjectTextBox" } })
                {
                    Tab(int.Parse(tab[0]));
                    Set(tab[2], "edited");
                    CheckBox check = (CheckBox)Find(form, tab[1]);
                    check.Checked = true;
                    // While the mail is on, apply refuses the empty choice. With the mail off,
                    // apply succeeds and keeps the stored value, as the asserts after the loop
                    // show.
                    Click("adhibitionButton");
                    check.Checked = false;
                    Click("adhibitionButton");
                }
                Assert.Equal(Enumerable.Repeat("必須項目が設定されていません。", 2), boxes.Texts);
            }
            Assert.Equal("edited", ini.getString("errorNoticeSendMailSubject"));
            Assert.Equal(5, ini.getInt("twitterInterval"));
            Assert.Equal(7, ini.getInt("errorNoticeMin"));
        }

        [Fact]
        public void CancelAndTabSwitchAskBeforeDroppingEdits()
        {
            form.Show();
            Set("sendMailHostTextBox", "edited");
            using (MessageBoxes boxes = new MessageBoxes(DialogResult.Cancel))
            {
                // Answering Cancel keeps the edits: the tab switch is refused and the form stays
                // open, with one prompt each.
                Tab(1);
                Click("cancelButton");
                Assert.Equal(2, boxes.Texts.Count);
            }
            Assert.Equal(0, ((TabControl)Find(form, "setupTabControl")).SelectedIndex);
            Assert.True(form.Visible);

            // Answering OK to cancel drops the edit, so the host keeps its stored value.
            using (MessageBoxes boxes = new MessageBoxes(DialogResult.OK))
            {
                Click("cancelButton");
            }
            Assert.False(form.Visible);
            Assert.Equal("localhost", ini.getString("sendMailHost"));
        }

        [Fact]
        public void FolderButtonBrowsesFromTheFolderInTheBox()
        {
            string folder = Directory.CreateDirectory(Path.Combine(SaveFolder, "pictures")).FullName;
            form.Show();
            Set("saveFolderTextBox", folder);
            // Captures a window named DialogForm and answers it OK. The box keeps the folder that
            // was already typed.
            using (MessageBoxes dialogs = new MessageBoxes(DialogResult.OK, "DialogForm"))
            {
                Click("saveFolderButton");
                Assert.Single(dialogs.Texts);
            }
            Assert.Equal(folder, Find(form, "saveFolderTextBox").Text);
        }

        [Fact]
        public void TwitterLengthCheckCountsSubjectAndBodyWithTheSampleValues()
        {
            WriteIni("isTwitterSendMail=true", "twitterSendMailSubject={4}件", "twitterSendMailContents=平均{6}");
            form.Show();
            Tab(2);
            using (MessageBoxes boxes = new MessageBoxes())
            {
                Click("twitterLengthCheckButton");
                // The sample values put 240 in {4} and 0.121 in {6}. The subject then has 4
                // characters and the body 7, 11 together.
                Assert.Contains("サブジェクト例[240件]\n本文例[平均0.121]\nサブジェクト4文字、本文7文字、合わせて11文字です。", boxes.Texts.Single());
            }
        }

        [Fact]
        public void SendNowButtonsMailTheHourTheTwitterIntervalAndTheErrorNoticeTest()
        {
            using (MailServer mail = new MailServer())
            {
                WriteIni(mail.Settings.Concat(new[] { "isHourlySendMail=true", "hourlySendMailSubject={4} ave{6}",
                    "isTwitterSendMail=true", "twitterInterval=4", "twitterSendMailSubject={4} ave{6}",
                    "isErrorNoticeSendMail=true", "errorNoticeMin=15", "errorNoticeSendMailSubject={0} {1} {2} {3}" }).ToArray());
                // Pictures from 20 minutes, 3 hours and 5 hours ago. The hourly mail takes only
                // the first (1, average 0.100), the 4-hour Twitter mail takes the first two (2,
                // average 0.200), and the oldest falls outside both.
                DateTime now = DateTime.Now;
                Picture(now.AddMinutes(-20), "0.100");
                Picture(now.AddHours(-3), "0.300");
                Picture(now.AddHours(-5), "0.500");
                form.Show();
                using (MessageBoxes boxes = new MessageBoxes())
                {
                    Tab(1);
                    Click("hourlyJustSendMailButton");
                    Tab(2);
                    Click("twitterJustSendMailButton");
                    Tab(3);
                    // The subject depends on the click time, so it is checked against the times
                    // taken before and after the click in case a minute boundary falls between.
                    // The start is 15 minutes earlier.
                    DateTime before = DateTime.Now;
                    Click("errorNoticeJustSendMailButton");
                    DateTime after = DateTime.Now;

                    Assert.Equal(Enumerable.Repeat("メールを送信しました。", 3), boxes.Texts);
                    string[] subjects = mail.Mails.Select(m => m.Subject).OrderBy(s => s).ToArray();
                    Assert.Equal(new[] { "1 ave0.100", "2 ave0.200" }, subjects.Take(2));
                    Assert.Contains(subjects[2], new[] { before, after }.Select(t => t.AddMinutes(-15).ToString("yyyy/MM/dd HH:mm ") + t.ToString("HH:mm") + " 15"));
                    Assert.All(mail.Mails, m => Assert.Empty(m.Attachments));
                }
            }
        }

        public override void Dispose()
        {
            form.Dispose();
            base.Dispose();
        }
    }
}
