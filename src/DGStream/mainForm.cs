/*
 * Drives unattended meter reading. Each timer tick first sends any due hourly or interval summary
 * mail, then captures a frame, crops the configured rectangle and matches it against the
 * instrument's digit templates. It then logs the result, saves the crop and appends a row to a CSV
 * file. Consecutive error readings are tracked across ticks so that one notice goes out when a run
 * of errors lasts long enough. Load creates the capture and the instrument that reading needs, and
 * closing stops the timer before the capture is disposed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DirectShowLib;
using SnapShot;

namespace DGStream
{
    public partial class mainForm : Form
    {
        private CapturePlus capture;
        private Instrument instrument;
        // 定時メールの判定を最後におこなった時（時単位）
        private DateTime lastMailHour;
        // 連続エラーの開始日時（エラーが続いていないときはMinValue）
        private DateTime errorStartTime = DateTime.MinValue;
        /// <summary>
        /// Set once the notice for the current error run has gone out. The first successful reading
        /// clears it together with errorStartTime, so each run notifies at most once.
        /// </summary>
        private bool wasErrorNoticeSent = false;

        public mainForm()
        {
            InitializeComponent();
        }

        private void mainForm_Load(object sender, EventArgs e)
        {
            LogFile.getInstance().init(logTextBox);
            DGStreamIniFile ini = DGStreamIniFile.getInstance();
            capture = new CapturePlus(ini.getInt(DGStreamIniFile.DEVICE_NO), 640, 480, 24, previewPanel);
            instrument = new Instrument(ini.getString(DGStreamIniFile.INSTRUMENT_NAME));
            // 起動した時の時間には定時メールを送らない
            DateTime now = DateTime.Now;
            // Truncates to the hour, e.g. 14:37:12 gives 14:00:00. sendTimedMail compares against
            // this value, so nothing is mailed until the clock reaches the next hour.
            lastMailHour = now.Date.AddHours(now.Hour);
            readingTimer.Start();
        }

        private void readingTimer_Tick(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            // Timed mails are decided before this tick's reading, and both get the same timestamp.
            sendTimedMail(now);
            reading(now);
        }

        /// <summary>
        /// カメラ画像を読み取り、ログ、画像保存、DGData.csvへの追記をおこなう。
        /// </summary>
        /// <param name="argTime">読取り日時。</param>
        internal void reading(DateTime argTime)
        {
            DGStreamIniFile ini = DGStreamIniFile.getInstance();
            // Any failure from capture through the CSV write is caught and logged, so it does not
            // escape the tick handler. The remaining steps of this reading are skipped.
            try
            {
                int left = ini.getInt(DGStreamIniFile.RECTANGLE_LEFT);
                int top = ini.getInt(DGStreamIniFile.RECTANGLE_TOP);
                AreaBitmap area;
                // The crop is a copy, so the frame is released once it is made.
                using (Bitmap frame = (Bitmap)capture.getImage())
                {
                    // Width and height come from the configured edges, e.g. left 100 and right 300
                    // give a width of 200.
                    area = new AreaBitmap(frame, left, top,
                        ini.getInt(DGStreamIniFile.RECTANGLE_RIGHT) - left, ini.getInt(DGStreamIniFile.RECTANGLE_BOTTOM) - top, argTime);
                }
                String value = area.matchingAsNumeric(instrument);
                LogFile.getInstance().write(argTime.ToString("yyyy/MM/dd HH:mm:ss") + " [" + value + "] " + area.ResultRate);
                // Error tracking runs before the file writes, so a failure while saving still
                // leaves the error-run state updated.
                noticeError(argTime, area.IsError);

                area.write(argTime, value, area.ResultRate);
                String fileName = "DGS_" + argTime.ToString("yyyyMMdd_HHmmss") + ".jpg";
                String folder = ini.getString(DGStreamIniFile.SAVE_FOLDER_PATH);
                area.save(folder + "\\" + fileName);

                String csvPath = folder + "\\DGData.csv";
                // The header is written only when the file does not exist yet, and later readings
                // append. Both writes use Shift_JIS with \n line ends.
                if (!File.Exists(csvPath))
                {
                    File.WriteAllText(csvPath, "DateTime, FileName, Value, Rate\n", Encoding.GetEncoding("Shift_JIS"));
                }
                String line = argTime.ToString("yyyy/MM/dd HH:mm:ss") + "," + fileName + "," + value;
                // Rows end with the rate only while IS_NOT_WRITE_RELATION_DATA is off. Otherwise a
                // row is just time, file name and value.
                if (!ini.getBoolean(DGStreamIniFile.IS_NOT_WRITE_RELATION_DATA))
                {
                    line += "," + area.ResultRate;
                }
                File.AppendAllText(csvPath, line + "\n", Encoding.GetEncoding("Shift_JIS"));
            }
            catch (Exception ex)
            {
                LogFile.getInstance().write("読取りに失敗しました。[" + ex.Message + "]", ex);
            }
        }

        /// <summary>
        /// 新しい時間になって最初の呼び出しで、設定された1時間毎メールとTwitter用メールを送る。
        /// </summary>
        /// <param name="argTime">日時。</param>
        internal void sendTimedMail(DateTime argTime)
        {
            // Any number of calls within one hour send at most once. The first call in a new hour
            // updates lastMailHour before sending, so a failed send is not retried within that
            // hour.
            DateTime hour = argTime.Date.AddHours(argTime.Hour);
            if (hour == lastMailHour)
            {
                return;
            }
            lastMailHour = hour;

            DGStreamIniFile ini = DGStreamIniFile.getInstance();
            if (ini.getBoolean(DGStreamIniFile.IS_HOURLY_SEND_MAIL))
            {
                sendSummaryMail("1時間毎メール", 60, ini.getString(DGStreamIniFile.HOURLY_SEND_MAIL_SUBJECT),
                    ini.getString(DGStreamIniFile.HOURLY_SEND_MAIL_PRE_CONTENTS), ini.getString(DGStreamIniFile.HOURLY_SEND_MAIL_ADDRESS),
                    ini.getBoolean(DGStreamIniFile.IS_HOURLY_SEND_MAIL_ADD_PICTURE), true, ini.getBoolean(DGStreamIniFile.IS_HOURLY_NOT_SEND_WHEN_ALL_ERROR));
            }
            // twitterHour時からtwitterInterval時間毎（24時を回って数える）
            int interval = ini.getInt(DGStreamIniFile.TWITTER_INTERVAL);
            // Adding 24 keeps the difference non-negative before the modulo. With twitterHour 19
            // and interval 6, hour 7 gives (7 - 19 + 24) % 6 = 0, so the mail is sent; hour 6
            // gives 11 % 6 = 5, so it is not.
            if (ini.getBoolean(DGStreamIniFile.IS_TWITTER_SEND_MAIL)
                && (argTime.Hour - ini.getInt(DGStreamIniFile.TWITTER_HOUR) + 24) % interval == 0)
            {
                // Passes the interval in minutes (6 gives 360), just as the hourly mail passes 60.
                // No picture and no detail are added.
                sendSummaryMail("Twitter用メール", interval * 60, ini.getString(DGStreamIniFile.TWITTER_SEND_MAIL_SUBJECT),
                    ini.getString(DGStreamIniFile.TWITTER_SEND_MAIL_CONTENTS), ini.getString(DGStreamIniFile.TWITTER_SEND_MAIL_ADDRESS),
                    false, false, ini.getBoolean(DGStreamIniFile.IS_TWITTER_NOT_SEND_WHEN_ALL_ERROR));
            }
        }

        /// <summary>
        /// Sends one summary mail with the shared SMTP settings and logs the outcome. A false
        /// return is logged as no target data. Any exception is logged rather than thrown, so a
        /// failed hourly mail does not stop the Twitter mail.
        /// </summary>
        private void sendSummaryMail(String argName, int argMinutes, String argSubject, String argContents, String argToAddress,
            Boolean isAddPicture, Boolean isAddDetail, Boolean isNotSendAllError)
        {
            DGStreamIniFile ini = DGStreamIniFile.getInstance();
            try
            {
                // Stored contents hold a literal backslash-n, which becomes Environment.NewLine
                // here. The password is stored encrypted and is decrypted just before use.
                if (DGData.sendmailWithPicture(argMinutes, argSubject, argContents.Replace("\\n", System.Environment.NewLine),
                    ini.getString(DGStreamIniFile.SEND_MAIL_FROM_ADDRESS), argToAddress,
                    ini.getString(DGStreamIniFile.SEND_MAIL_HOST), ini.getInt(DGStreamIniFile.SEND_MAIL_PORT),
                    ini.getBoolean(DGStreamIniFile.IS_SSL), ini.getString(DGStreamIniFile.SEND_MAIL_USER_NAME),
                    IniFile.decrypt(ini.getString(DGStreamIniFile.SEND_MAIL_PASSWORD)),
                    isAddPicture, isAddDetail, isNotSendAllError))
                {
                    LogFile.getInstance().write(argName + "を送信しました。");
                }
                else
                {
                    LogFile.getInstance().write(argName + "の対象データがありませんでした。");
                }
            }
            catch (Exception ex)
            {
                LogFile.getInstance().write(argName + "の送信に失敗しました。[" + ex.Message + "]", ex);
            }
        }

        /// <summary>
        /// エラーがerrorNoticeMin分間続いたら、その連続エラーにつき一度だけエラー通知メールを送る。
        /// </summary>
        /// <param name="argTime">読取り日時。</param>
        /// <param name="isError">読取りがエラーか。</param>
        private void noticeError(DateTime argTime, bool isError)
        {
            // A successful reading ends any error run. Clearing both fields lets the next error
            // start a new run that may notify again.
            if (!isError)
            {
                errorStartTime = DateTime.MinValue;
                wasErrorNoticeSent = false;
                return;
            }
            if (errorStartTime == DateTime.MinValue)
            {
                errorStartTime = argTime;
            }

            DGStreamIniFile ini = DGStreamIniFile.getInstance();
            int errorNoticeMin = ini.getInt(DGStreamIniFile.ERROR_NOTICE_MIN);
            // Returns without sending when this run has already notified, when notices are off, or
            // while the run is shorter than errorNoticeMin. With 10 minutes, errors at 9:00 and
            // 9:09 wait, and the one at 9:10 sends because 10 is not less than 10.
            if (wasErrorNoticeSent || !ini.getBoolean(DGStreamIniFile.IS_ERROR_NOTICE_SEND_MAIL)
                || argTime - errorStartTime < new TimeSpan(0, errorNoticeMin, 0))
            {
                return;
            }
            // Marked before sending, so a send that fails is not retried for this run.
            wasErrorNoticeSent = true;

            // Format arguments for the configured subject and body: {0} start date, {1} start
            // time, {2} current time, {3} the minute limit.
            object[] values = { errorStartTime.ToString("yyyy/MM/dd"), errorStartTime.ToString("HH:mm"), argTime.ToString("HH:mm"), errorNoticeMin.ToString() };
            try
            {
                String subject = String.Format(ini.getString(DGStreamIniFile.ERROR_NOTICE_SEND_MAIL_SUBJECT), values);
                String contents = String.Format(ini.getString(DGStreamIniFile.ERROR_NOTICE_SEND_MAIL_CONTENTS).Replace("\\n", System.Environment.NewLine), values);
                DGData.sendmailWithAttachment(subject, contents, ini.getString(DGStreamIniFile.SEND_MAIL_FROM_ADDRESS),
                    ini.getString(DGStreamIniFile.ERROR_NOTICE_SEND_MAIL_ADDRESS),
                    ini.getString(DGStreamIniFile.SEND_MAIL_HOST), ini.getInt(DGStreamIniFile.SEND_MAIL_PORT),
                    ini.getBoolean(DGStreamIniFile.IS_SSL), ini.getString(DGStreamIniFile.SEND_MAIL_USER_NAME),
                    IniFile.decrypt(ini.getString(DGStreamIniFile.SEND_MAIL_PASSWORD)), null);
                LogFile.getInstance().write("エラー通知メールを送信しました。");
            }
            catch (Exception ex)
            {
                LogFile.getInstance().write("エラー通知メールの送信に失敗しました。[" + ex.Message + "]", ex);
            }
        }

        private void setupButton_Click(object sender, EventArgs e)
        {
            using (detailSetupForm form = new detailSetupForm())
            {
                form.ShowDialog(this);
            }
        }

        private void propertyButton_Click(object sender, EventArgs e)
        {
            DsDevice[] devices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            capture.dispProperty(devices[DGStreamIniFile.getInstance().getInt(DGStreamIniFile.DEVICE_NO)].Name);
        }

        private void mainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The timer stops first so that no tick can use the capture after it is disposed.
            readingTimer.Stop();
            capture.Dispose();
        }
    }
}
