/*
 * Runs mainForm against a test mail server, with camera pictures chosen by file name. The tests
 * call reading and sendTimedMail directly with fixed times instead of waiting for the timer. They
 * cover a normal reading with the setup and property buttons, recovery after a failed capture, the
 * hours of timed mails, the once-per-run error notice and where log lines go.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace DGStream.Tests
{
    public class MainFormTests : ProgramFolder
    {
        private readonly MailServer mail = new MailServer();
        private readonly DateTime day = new DateTime(2026, 1, 1);

        [Fact]
        public void StartShowsPreviewAndLogsReadingsAndItsButtonsOpenTheSettingsAndThePropertyPage()
        {
            using (mainForm form = new mainForm())
            {
                form.Show();
                form.reading(day.AddHours(10));

                // The camera picture reads as 0.123. The log line is the time, the value in
                // brackets, then the rate text.
                Assert.Contains("2026/01/01 10:00:00 [0.123] 0(", Find(form, "logTextBox").Text);
                Assert.NotNull(Find(form, "previewPanel").BackgroundImage);
                using (MessageBoxes dialogs = new MessageBoxes(DialogResult.Cancel, "detailSetupForm"))
                {
                    ((Button)Find(form, "setupButton")).PerformClick();
                    Assert.Equal(new[] { "詳細設定" }, dialogs.Texts);
                }
                ((Button)Find(form, "propertyButton")).PerformClick();
            }
        }

        [Fact]
        public void ReadingWithoutACameraPictureIsLoggedAndTheNextReadingGoesOn()
        {
            using (mainForm form = new mainForm())
            {
                form.Show();
                Camera("none.png");
                form.reading(day.AddHours(10));
                Camera("camera_0123.png");
                // A failed reading is only logged, and the next call with a good picture reads
                // normally.
                form.reading(day.AddHours(10).AddSeconds(15));

                string log = Find(form, "logTextBox").Text;
                Assert.Contains("読取りに失敗しました。", log);
                Assert.Contains("2026/01/01 10:00:15 [0.123]", log);
            }
        }

        [Fact]
        public void TimedMailsGoOutAtTheHoursTheirSettingsName()
        {
            WriteIni(mail.Settings.Concat(new[] { "isHourlySendMail=true", "hourlySendMailSubject=hourly", "isTwitterSendMail=true",
                "twitterHour=19", "twitterInterval=6", "twitterSendMailSubject=twitter" }).ToArray());
            Picture(DateTime.Now.AddMinutes(-1), "0.100");
            mainForm form = new mainForm();

            // The form is never shown, so Load does not run and lastMailHour keeps its default.
            // The call at 6:00:15 is a new hour and sends the hourly mail, while 6:30 falls in the
            // same hour. At 7:00, (7 - 19 + 24) % 6 = 0, so both mails go out.
            form.sendTimedMail(day.AddHours(6).AddSeconds(15));
            form.sendTimedMail(day.AddHours(6).AddMinutes(30));
            Assert.Equal(new[] { "hourly" }, mail.Mails.Select(m => m.Subject));
            form.sendTimedMail(day.AddHours(7));

            Assert.Equal(new[] { "hourly", "hourly", "twitter" }, mail.Mails.Select(m => m.Subject).OrderBy(s => s));
            Assert.Contains("Twitter用メールを送信しました。", LogBox.Text);
        }

        [Fact]
        public void ErrorNoticeGoesOutOnceAfterErrorNoticeMinAndAgainOnlyAfterANewRun()
        {
            WriteIni(mail.Settings.Concat(new[] { "isErrorNoticeSendMail=true", "errorNoticeMin=10",
                "errorNoticeSendMailSubject={0} {1}-{2} {3}", "errorNoticeSendMailContents=first\\nsecond" }).ToArray());
            // This picture reads as an error. The 9:00 and 9:09 errors are under 10 minutes, 9:10
            // sends, and 9:20 belongs to the same run. The good reading at 9:21 ends the run, so
            // errors from 9:22 notify again at 9:32.
            Camera("camera_012_.png");
            using (mainForm form = new mainForm())
            {
                form.Show();
                DateTime start = day.AddHours(9);
                foreach (int minute in new[] { 0, 9, 10, 20 })
                {
                    form.reading(start.AddMinutes(minute));
                }
                Camera("camera_0123.png");
                form.reading(start.AddMinutes(21));
                Camera("camera_012_.png");
                form.reading(start.AddMinutes(22));
                form.reading(start.AddMinutes(32));
            }

            Assert.Equal(new[] { "2026/01/01 09:00-09:10 10", "2026/01/01 09:22-09:32 10" }, mail.Mails.Select(m => m.Subject).OrderBy(s => s));
            // The stored backslash-n in the contents arrives as a line break.
            Assert.Equal(new[] { "first", "second" }, mail.Mails[0].TextBody.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void LogGoesToTheLogBoxAndToDGDataLogOnlyWhileLogWriteIsOn()
        {
            WriteIni("isLogWrite=true");
            string path = Path.Combine(SaveFolder, "DGData.log");

            LogFile.getInstance().write("読取り 0.123");
            // writeLog goes to the file only, with the exception message and a version header.
            // Once isLogWrite is off, write still reaches the box but not the file.
            LogFile.getInstance().writeLog("file only", new InvalidOperationException("broken"));
            WriteIni("isLogWrite=false");
            LogFile.getInstance().write("not in the file");

            Assert.Contains("読取り 0.123", LogBox.Text);
            Assert.DoesNotContain("file only", LogBox.Text);
            string log = File.ReadAllText(path, Encoding.GetEncoding(932));
            Assert.Contains("読取り 0.123", log);
            Assert.Contains("file only", log);
            Assert.Contains("DGStream Ver:[1.0.0]", log);
            Assert.Contains("broken", log);
            Assert.DoesNotContain("not in the file", log);
        }

        public override void Dispose()
        {
            mail.Dispose();
            base.Dispose();
        }
    }
}
