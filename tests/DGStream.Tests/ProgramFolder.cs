using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using MimeKit;
using netDumbster.smtp;

namespace DGStream.Tests
{
    /// <summary>
    /// Each test gets dgstream.ini in the test folder, a save folder of its own and a fresh log box.
    /// Under `dotnet test` Application.StartupPath is the test host's folder, so the settings
    /// singleton is pointed at the test folder, and the instrument is named by a path relative
    /// to the test host's folder.
    /// </summary>
    public abstract class ProgramFolder : IDisposable
    {
        public static readonly string Dir = Path.GetDirectoryName(typeof(ProgramFolder).Assembly.Location);
        public static readonly string InstrumentName =
            string.Concat(Enumerable.Repeat("../", Application.StartupPath.Split('/').Length)) + Dir.TrimStart('/') + "/sample";
        public static readonly string IniPath = Path.Combine(Dir, "dgstream.ini");

        protected readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "dgstream-test-" + Guid.NewGuid().ToString("N"));
        protected readonly TextBox LogBox = new TextBox();

        static ProgramFolder()
        {
            DGStreamIniFile ini = DGStreamIniFile.getInstance();
            typeof(IniFile).GetField("iniFilePath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ini, IniPath);
            typeof(IniFile).GetField("defaultIniFilePath", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(ini, Path.Combine(Dir, "dgstream_default.ini"));
        }

        protected ProgramFolder()
        {
            Directory.CreateDirectory(SaveFolder);
            WriteIni();
            LogFile.getInstance().init(LogBox);
            Camera("camera_0123.png");
        }

        /// <summary>Writes dgstream.ini with the save folder, the instrument and the given lines.</summary>
        protected void WriteIni(params string[] lines)
        {
            File.WriteAllText(IniPath, "[DGSTREAM]\nSaveFolderPath=" + SaveFolder + "\nInstrumentName=" + InstrumentName
                + "\n" + string.Join("\n", lines) + "\n");
        }

        protected static void Camera(string picture)
        {
            Environment.SetEnvironmentVariable("DGSTREAM_CAMERA_IMAGE", Path.Combine(Dir, "data", picture));
        }

        protected static Bitmap Frame(string picture)
        {
            return new Bitmap(Path.Combine(Dir, "data", picture));
        }

        /// <summary>Saves a reading's picture as the program names it, with its EXIF time and value.</summary>
        protected void Picture(DateTime time, string value)
        {
            string path = Path.Combine(SaveFolder, "DGS_" + time.ToString("yyyyMMdd_HHmmss") + ".jpg");
            using (Bitmap bmp = new Bitmap(20, 10))
            {
                bmp.Save(path, ImageFormat.Jpeg);
            }
            Process exiftool = Process.Start(new ProcessStartInfo("exiftool", "-q -overwrite_original \"-DateTimeOriginal="
                + time.ToString("yyyy:MM:dd HH:mm:ss") + "\" \"-Software=" + value + "\" " + path) { UseShellExecute = false });
            exiftool.WaitForExit();
        }

        protected static Control Find(Control form, string name)
        {
            return form.Controls.Find(name, true)[0];
        }

        public virtual void Dispose()
        {
            File.Delete(IniPath);
            Directory.Delete(SaveFolder, true);
        }
    }

    /// <summary>An SMTP server on a loopback port, and dgstream.ini lines that point the mail at it.</summary>
    public sealed class MailServer : IDisposable
    {
        private readonly SimpleSmtpServer server = Configuration.Configure().WithAddress(IPAddress.Loopback).WithRandomPort().Build();

        public int Port
        {
            get { return server.Configuration.Port; }
        }

        public string[] Settings
        {
            get
            {
                return new[] { "sendMailHost=localhost", "sendMailPort=" + Port, "sendMailFromAddress=dgs@localhost",
                    "sendMailUserName=dgs", "sendMailPassword=" + IniFile.encrypt("pw") };
            }
        }

        public List<MimeMessage> Mails
        {
            get { return server.ReceivedEmail.Select(m => MimeMessage.Load(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(m.Data)))).ToList(); }
        }

        public void Dispose()
        {
            server.Stop();
        }
    }

    /// <summary>
    /// Answers every message box (or other modal form of the given type) that the code under test
    /// shows, as a person would, and keeps their texts. It works while the form's own modal loop
    /// runs on the test's thread.
    /// </summary>
    public sealed class MessageBoxes : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly Timer timer = new Timer { Interval = 50 };

        public MessageBoxes(DialogResult answer = DialogResult.OK, string formType = "MessageBoxForm")
        {
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == formType && f.Modal).ToList())
                {
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Texts.Add(text != null ? (string)text.GetValue(box) : box.Text);
                    box.DialogResult = answer;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
