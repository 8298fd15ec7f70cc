/*
 * Tests DGData.sendmailWithPicture, which collects the readings saved within the last given
 * minutes, fills the subject and body placeholders and sends through a local MailServer. It can
 * also append a row to DGHourlyData.csv. Send fixes the sender, the two recipients, the host and
 * the credentials, so each test varies only the minutes, the templates and the two flags.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;
using Xunit;

namespace DGStream.Tests
{
    public class SummaryMailTests : ProgramFolder
    {
        private readonly MailServer mail = new MailServer();

        private bool Send(int minutes, string subject, string contents, bool isAddDetail, bool isNotSendAllError)
        {
            return DGData.sendmailWithPicture(minutes, subject, contents, "dgs@localhost", "a@localhost, b@localhost", "localhost",
                mail.Port, false, "dgs", "pw", false, isAddDetail, isNotSendAllError);
        }

        [Fact]
        public void HourlyMailFillsPlaceholdersListsReadingsAndAveragesTheGoodOnes()
        {
            DateTime now = DateTime.Now;
            // The reading at minus 70 minutes lies outside the 60-minute window, so 9.999 must not
            // appear anywhere.
            Picture(now.AddMinutes(-50), "0.100");
            Picture(now.AddMinutes(-40), "ERR:01 3");
            Picture(now.AddMinutes(-30), "0.250");
            Picture(now.AddMinutes(-70), "9.999");
            WriteIni("isHourlyDataWrite=true");

            // The expected subject shows the placeholders. {0} {1}-{3} gives the date and time of
            // the first reading and the time of the last. {4}/{5} gives 3 readings with 1 error.
            // The average 0.175 is (0.100 + 0.250) / 2, with the error reading left out.
            Assert.True(Send(60, "{0} {1}-{3} {4}/{5} ave{6} min{7} max{8}", "pre {2}", true, false));

            MimeMessage sent = mail.Mails.Single();
            DateTime first = now.AddMinutes(-50), last = now.AddMinutes(-30);
            Assert.Equal(first.ToString("yyyy/MM/dd HH:mm") + "-" + last.ToString("HH:mm") + " 3/1 ave0.175 min0.100 max0.250", sent.Subject);
            Assert.Equal(2, sent.To.Count);
            // The body template "pre {2}" expands to the last reading's MM/dd date.
            Assert.StartsWith("pre " + last.ToString("MM/dd"), sent.TextBody);
            Assert.Contains(first.ToString("yyyy/MM/dd HH:mm:ss") + ", 0.100", sent.TextBody);
            Assert.Contains(now.AddMinutes(-40).ToString("yyyy/MM/dd HH:mm:ss") + ", ERR:01 3", sent.TextBody);
            Assert.DoesNotContain("9.999", sent.TextBody);
            Assert.Empty(sent.Attachments);

            // The CSV is read as Shift_JIS and holds a header plus one row per send. The row ends
            // with minutes 60, a space, then the average, minimum and maximum, written as 0.1 and
            // 0.25 rather than padded.
            string[] rows = File.ReadAllLines(Path.Combine(SaveFolder, "DGHourlyData.csv"), Encoding.GetEncoding("Shift_JIS"));
            Assert.Equal(2, rows.Length);
            Assert.EndsWith(",60, ,0.175,0.1,0.25", rows[1]);
        }

        [Fact]
        public void HourlyDataIsWrittenOnlyWhileTheSettingIsOn()
        {
            Picture(DateTime.Now.AddMinutes(-5), "0.100");
            WriteIni("isHourlyDataWrite=false");

            Assert.True(Send(60, "s", "c", false, false));

            Assert.False(File.Exists(Path.Combine(SaveFolder, "DGHourlyData.csv")));
        }

        [Fact]
        public void AllErrorsSendZerosOrNothingAndAnEmptyHourSendsNothing()
        {
            // With no readings in the window nothing is sent, and the result is false.
            Assert.False(Send(60, "s", "c", true, false));

            Picture(DateTime.Now.AddMinutes(-5), "ERR:    ");
            // When every reading is an error and isNotSendAllError is true, the call returns false
            // and sends nothing.
            Assert.False(Send(60, "s", "c", true, true));
            Assert.Empty(mail.Mails);

            // With the flag off, the all-error hour is still sent, with -.--- for the average and
            // the minimum.
            Assert.True(Send(60, "{4}/{5} ave{6} min{7}", "c", false, false));
            Assert.Equal("1/1 ave-.--- min-.---", mail.Mails.Single().Subject);
            Assert.Equal("c", mail.Mails.Single().TextBody.TrimEnd());
        }

        public override void Dispose()
        {
            // The mail server is stopped before the base class runs its own cleanup.
            mail.Dispose();
            base.Dispose();
        }
    }
}
