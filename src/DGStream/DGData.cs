/*
 * Reads readings back from the JPEG files saved in the SaveFolderPath of the ini file. Each file
 * carries its reading time in the EXIF DateTimeOriginal tag and its reading text in the EXIF
 * Software tag. getList picks the DGS_ files named at or after a cutoff a given number of minutes
 * back, and builds one DGData per file, oldest first. The two mail methods total the non-error
 * readings of that list, lay the original images out as a tile sheet, save the sheet and send it
 * over SMTP; sendmailWithPicture can also append a summary row to DGHourlyData.csv. getGraphBitmap
 * draws the same tile layout onto a canvas of fixed size.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Imaging;
using System.Drawing;
using System.Net.Mail;
using System.Net;
using System.IO;

namespace DGStream
{

    /// <summary>
    /// 線量ファイルのデータクラス。
    /// </summary>
    class DGData
    {

        /// <summary>
        /// Number of images per row in the tile layouts; a row closes after every fifth image.
        /// </summary>
        const int COL_LEN = 5;
        /// <summary>
        /// Fixed canvas size in pixels, used only by getGraphBitmap.
        /// </summary>
        const int GRAPH_WIDTH = 768;
        const int GRAPH_HEIGHT = 512;
        /// <summary>
        /// File name alone, without folder; every use joins it with SaveFolderPath again, so the
        /// ini value is read at each use.
        /// </summary>
        String fileName;
        DateTime dateTime;
        /// <summary>
        /// Raw reading text from the Software tag; isError and Value both test it for
        /// AreaBitmap.ERROR_STR.
        /// </summary>
        String valueString;

        /// <summary>
        /// 指定ファイルから時間とデータの文字列を取得するコンストラクタ。
        /// </summary>
        /// <param name="argFileName">線量データファイル。</param>
        public DGData(String argFileName)
        {
            fileName = argFileName;
            String path = Path.Combine(DGStreamIniFile.getInstance().getString("SaveFolderPath"), argFileName);
            Bitmap bmp = new Bitmap(path);
            try
            {
                // GetPropertyItem throws when the tag is absent, so a file without either tag
                // fails construction and, through getList, the whole listing.
                PropertyItem dateTimeOriginal = bmp.GetPropertyItem(AreaBitmap.EXIF_ID_DATETIME_ORIGINAL);
                // The EXIF value is ASCII ending in NUL bytes, which are trimmed so that
                // ParseExact sees exactly the colon-separated EXIF date form.
                String timeString = Encoding.ASCII.GetString(dateTimeOriginal.Value).Trim('\0');
                dateTime = DateTime.ParseExact(timeString, "yyyy:MM:dd HH:mm:ss", null);
                PropertyItem software = bmp.GetPropertyItem(AreaBitmap.EXIF_ID_SOFTWARE);
                valueString = Encoding.ASCII.GetString(software.Value).Trim('\0');
            }
            finally
            {
                // The file stays open and locked until this Dispose, which also runs when a tag is
                // missing or unparsable.
                bmp.Dispose();
            }
        }

        /// <summary>
        /// 指定分前以降のファイル名リストから、線量データを取得するメソッド。
        /// </summary>
        /// <param name="argMinutes">指定分。</param>
        /// <returns>線量データ配列。</returns>
        public static DGData[] getList(int argMinutes)
        {
            // 600,000,000 ticks of 100 ns make 60 seconds, so the span is argMinutes minutes; the
            // long literal keeps the product in 64-bit arithmetic.
            TimeSpan span = new TimeSpan(60L * 1000 * 1000 * 10 * argMinutes);
            DateTime time = DateTime.Now - span;
            // The cutoff becomes a file name of the same shape, e.g. 60 minutes before 14:30:05
            // gives DGS_ plus that day plus _133005.jpg. Date and time fields are fixed width, so
            // comparing names orders them as times and every name at or after this one falls
            // inside the window.
            String datumTime = "DGS_" + time.ToString("yyyyMMdd_HHmmss") + ".jpg";
            String filePath = DGStreamIniFile.getInstance().getString("SaveFolderPath");
            // Only the top folder is searched, for names shaped like DGS_yyyyMMdd_HHmmss.jpg;
            // DGRH_ tile sheets saved in the same folder do not start with DGS_.
            String[] names = Directory.GetFiles(filePath + "\\", "DGS_????????_??????.jpg", SearchOption.TopDirectoryOnly);
            List<String> files = new List<string>();
            for (int i = 0; i < names.Length; i++)
            {
                String name = Path.GetFileName(names[i]);
                if (0 <= name.CompareTo(datumTime))
                {
                    files.Add(name);
                }
            }
            // Sorting puts the readings oldest first; the mail methods take index 0 as the start
            // of the period and the last index as its end.
            files.Sort();
            DGData[] datas = new DGData[files.Count];
            for (int i = 0; i < files.Count; i++)
            {
                datas[i] = new DGData(files[i]);
            }
            return datas;
        }

        /// <summary>
        /// グラフタイルを作成するメソッド。
        /// </summary>
        /// <param name="dgDatas">線量データ配列。</param>
        /// <returns>グラフタイルの画像。</returns>
        public static Bitmap getTiledBitmap(DGData[] dgDatas)
        {
            // First pass opens every image and measures the sheet: rows of COL_LEN images, sheet
            // width being the widest row and height the sum of each row's tallest image. With
            // seven 100x80 images the first row closes at five with width 500, the last two form a
            // row of width 200, so the sheet is 500 by 160.
            Bitmap[] bitmaps = new Bitmap[dgDatas.Length];
            int width = 0, colLen = 0, rowWidth = 0, maxRowHeight = 0, height = 0;
            for (int i = 0; i < dgDatas.Length; i++)
            {
                String path = Path.Combine(DGStreamIniFile.getInstance().getString("SaveFolderPath"), dgDatas[i].fileName);
                bitmaps[i] = new Bitmap(path);
                colLen++;
                rowWidth += bitmaps[i].Width;
                if (bitmaps[i].Height > maxRowHeight)
                {
                    maxRowHeight = bitmaps[i].Height;
                }
                if (COL_LEN <= colLen)
                {
                    if (rowWidth > width)
                    {
                        width = rowWidth;
                    }
                    colLen = 0;
                    rowWidth = 0;
                    height += maxRowHeight;
                    maxRowHeight = 0;
                }
            }
            // A last row with fewer than COL_LEN images never closes inside the loop, so its
            // height and width are added here.
            if (colLen > 0)
            {
                if (rowWidth > width)
                {
                    width = rowWidth;
                }
                height += maxRowHeight;
            }
            // With no readings the size would be 0 by 0, which the Bitmap constructor rejects;
            // both mail callers return before reaching this when the list is empty.
            Bitmap tiledBitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            Graphics g = Graphics.FromImage(tiledBitmap);
            // White background shows where a row is narrower, or an image shorter, than the sheet.
            g.FillRectangle(Brushes.White, 0, 0, width, height);
            colLen = 0;
            maxRowHeight = 0;
            int x = 0, y = 0;
            // Second pass repeats the same row logic to place each image, so positions match the
            // size measured above; every image stays open between the two passes.
            for (int i = 0; i < bitmaps.Length; i++)
            {
                g.DrawImage(bitmaps[i], x, y);
                x += bitmaps[i].Width;
                if (bitmaps[i].Height > maxRowHeight)
                {
                    maxRowHeight = bitmaps[i].Height;
                }
                colLen++;
                if (COL_LEN <= colLen)
                {
                    colLen = 0;
                    y += maxRowHeight;
                    maxRowHeight = 0;
                    x = 0;
                }
                // Each reading's file is released once it is drawn.
                bitmaps[i].Dispose();
            }
            g.Dispose();
            return tiledBitmap;
        }

        /// <summary>
        /// 指定分内のファイルからグラフタイルを作成し、指定したメールアドレスに送る。
        /// </summary>
        /// <param name="argMinutes">指定分。</param>
        /// <param name="argSubject">メールの件名。</param>
        /// <param name="argPreContents">本文の前に付けるメッセージ。</param>
        /// <param name="argFromAddress">送り元メールアドレス。</param>
        /// <param name="argToAddress">送り先メールアドレス。</param>
        /// <param name="argHost">ホスト。</param>
        /// <param name="argPort">ポート番号。</param>
        /// <param name="isSsl">SSLを使用するか。</param>
        /// <param name="argUserName">ユーザ名。</param>
        /// <param name="argPassword">パスワード。</param>
        /// <param name="isAddPicture">グラフタイルを添付するか</param>
        /// <param name="isAddDetail">データの詳細を記述するか</param>
        /// <param name="isNotSendAllError">データがすべてエラーのときメール送信しないか</param>
        /// <returns>メールを送信したか。</returns>
        public static Boolean sendmailWithPicture(int argMinutes, String argSubject, String argPreContents
            , String argFromAddress, String argToAddress, String argHost, int argPort, Boolean isSsl, String argUserName, String argPassword, Boolean isAddPicture, Boolean isAddDetail, Boolean isNotSendAllError)
        {
            // Returns false without sending when no file falls in the window, and also later when
            // every reading is an error and isNotSendAllError is set.
            DGData[] dgDatas = getList(argMinutes);
            if (dgDatas.Length == 0)
            {
                return false;
            }
            StringBuilder details = new StringBuilder();
            // minimum starts from a large value so the first valid reading replaces it; error
            // readings stay out of sum, minimum and maximum and are only counted.
            double sum = 0, minimum = 1000000.0, maximum = 0.0, average;
            Boolean isAllError = false;
            int errorCount = 0;
            for (int i = 0; i < dgDatas.Length; i++)
            {
                // Each detail line is the time and the raw reading text, so error readings are
                // listed too.
                details.Append(dgDatas[i].Time.ToString("yyyy/MM/dd HH:mm:ss"));
                details.Append(", ");
                details.Append(dgDatas[i].ValueString);
                details.Append(System.Environment.NewLine);
                if (dgDatas[i].isError)
                {
                    errorCount++;
                }
                else
                {
                    sum += dgDatas[i].Value;
                    if (dgDatas[i].Value < minimum)
                    {
                        minimum = dgDatas[i].Value;
                    }
                    if (dgDatas[i].Value > maximum)
                    {
                        maximum = dgDatas[i].Value;
                    }
                }
            }
            if (dgDatas.Length - errorCount == 0)
            {
                if (isNotSendAllError)
                {
                    return false;
                }
                minimum = 0.0;
                maximum = 0.0;
                average = 0.0;
                isAllError = true;
            }
            else
            {
                // Average of valid readings only, rounded to three places: readings 0.12 and 0.15
                // plus one error give 0.27 over 2, which is 0.135.
                average = Math.Round(sum / (dgDatas.Length - errorCount), 3);
            }

            DGStreamIniFile iniFile = DGStreamIniFile.getInstance();
            // Rows go into DGHourlyData.csv only while isHourlyDataWrite is on.
            if (iniFile.getBoolean("isHourlyDataWrite"))
            {
                try
                {
                    // The header is written only when the file does not exist yet; each call then
                    // appends one row in Shift_JIS.
                    String hourlyCsvPath = iniFile.getString("SaveFolderPath") + "\\DGHourlyData.csv";
                    if (!File.Exists(hourlyCsvPath))
                    {
                        File.WriteAllText(hourlyCsvPath, "StartDateTime, EndDateTime, IntervalMin, IsAllError, Average, Minimum, Maximum\n", Encoding.GetEncoding("Shift_JIS"));
                        LogFile.getInstance().writeLog("1時間ごとのデータファイル[" + hourlyCsvPath + "]を新規生成しました。");
                    }
                    StringBuilder textBuilder = new StringBuilder();
                    textBuilder.Append(dgDatas[0].Time.ToString("yyyy/MM/dd HH:mm:ss"));
                    textBuilder.Append(",");
                    textBuilder.Append(dgDatas[dgDatas.Length - 1].Time.ToString("yyyy/MM/dd HH:mm:ss"));
                    textBuilder.Append(",");
                    textBuilder.Append(argMinutes.ToString());
                    textBuilder.Append(",");
                    // The IsAllError column holds 1 or a single space.
                    textBuilder.Append(isAllError ? "1" : " ");
                    textBuilder.Append(",");
                    textBuilder.Append(average.ToString());
                    textBuilder.Append(",");
                    textBuilder.Append(minimum.ToString());
                    textBuilder.Append(",");
                    textBuilder.Append(maximum.ToString());
                    textBuilder.Append("\n");
                    File.AppendAllText(hourlyCsvPath, textBuilder.ToString(), Encoding.GetEncoding("Shift_JIS"));
                    LogFile.getInstance().writeLog("1時間ごとのデータファイル[" + hourlyCsvPath + "]に1行追記しました。");
                }
                catch (Exception ex)
                {
                    // A CSV failure is only logged, so the mail is still built and sent.
                    LogFile.getInstance().write("1時間ごとのデータファイル書き込みに失敗しました。", ex);
                }
            }


            // argSubject and argPreContents are format strings fed the same nine values: {0} start
            // date, {1} start time, {2} end month/day, {3} end time, {4} reading count, {5} error
            // count, {6} average, {7} minimum, {8} maximum; the last three show -.--- when all
            // readings are errors.
            String subject = String.Format(argSubject, dgDatas[0].Time.ToString("yyyy/MM/dd"), dgDatas[0].Time.ToString("HH:mm"), dgDatas[dgDatas.Length - 1].Time.ToString("MM/dd"), dgDatas[dgDatas.Length - 1].Time.ToString("HH:mm"), dgDatas.Length, errorCount, (isAllError ? "-.---" : average.ToString("#####0.000")), (isAllError ? "-.---" : minimum.ToString("#####0.000")), (isAllError ? "-.---" : maximum.ToString("#####0.000")));

            String preContents = String.Format(argPreContents, dgDatas[0].Time.ToString("yyyy/MM/dd"), dgDatas[0].Time.ToString("HH:mm"), dgDatas[dgDatas.Length - 1].Time.ToString("MM/dd"), dgDatas[dgDatas.Length - 1].Time.ToString("HH:mm"), dgDatas.Length, errorCount, (isAllError ? "-.---" : average.ToString("#####0.000")), (isAllError ? "-.---" : minimum.ToString("#####0.000")), (isAllError ? "-.---" : maximum.ToString("#####0.000")));

            String contents;
            // Without details the body is only the formatted preamble.
            if (isAddDetail)
            {
                contents = preContents + System.Environment.NewLine + System.Environment.NewLine + details.ToString() + System.Environment.NewLine
                    + "by 線量計自動読取りソフト DGStream (http://dgstream.example/)";
            }
            else
            {
                contents = preContents;
            }

            String filePath = null;
            // The sheet is saved under a DGRH_ name stamped with the current time, and its path
            // goes on as the attachment; otherwise filePath stays null, which
            // sendmailWithAttachment treats as no attachment.
            if (isAddPicture)
            {
                DateTime now = DateTime.Now;
                Bitmap tiledBitmap = getTiledBitmap(dgDatas);
                AreaBitmap bitmap = new AreaBitmap(tiledBitmap);
                // Tags are added through the AreaBitmap wrapper around tiledBitmap, which is then
                // saved; the Maker tag holds text such as Cnt[12], Ave[0.135].
                bitmap.addExif(AreaBitmap.EXIF_ID_DATETIME_ORIGINAL, now);
                bitmap.addExif(AreaBitmap.EXIF_ID_DATETIME_DIGITIZED, now);
                bitmap.addExif(AreaBitmap.EXIF_ID_SOFTWARE, bitmap.maker);
                bitmap.addExif(AreaBitmap.EXIF_ID_MAKER, "Cnt[" + dgDatas.Length + "], Ave[" + average.ToString("#####0.000") + "]");
                filePath = Path.Combine(iniFile.getString("SaveFolderPath"), "DGRH_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".jpg");
                tiledBitmap.Save(filePath);
                LogFile.getInstance().writeLog("1時間ごとの画像[" + filePath + "]を保存しました。");
                tiledBitmap.Dispose();
            }

            // A send failure leaves this method as an exception, so a true result means the
            // message was handed to the server.
            sendmailWithAttachment(subject, contents, argFromAddress, argToAddress, argHost, argPort, 
                isSsl, argUserName, argPassword, filePath);
            return true;
        }

        /// <summary>
        /// メールを送信する。
        /// </summary>
        /// <param name="argSubject">件名。</param>
        /// <param name="argContents">本文。</param>
        /// <param name="argFromAddress">送り元メールアドレス。</param>
        /// <param name="argToAddress">送り先メールアドレス。</param>
        /// <param name="argHost">ホスト。</param>
        /// <param name="argPort">ポート番号。</param>
        /// <param name="isSsl">SSLを使用するか。</param>
        /// <param name="argUserName">ユーザ名。</param>
        /// <param name="argPassword">パスワード。</param>
        /// <param name="argAttachmentFilePath">添付するファイルのフルパス。</param>
        public static void sendmailWithAttachment(String argSubject, String argContents, String argFromAddress
            , String argToAddress, String argHost, int argPort, Boolean isSsl, String argUserName, String argPassword
            , String argAttachmentFilePath)
        {
            // argToAddress may hold several addresses separated by commas, each trimmed, so "a@x,
            // b@y" reaches both; MailAddress throws on a malformed entry, including an empty one
            // left by a trailing comma.
            string[] toAddresses = argToAddress.Split(',');
            MailMessage msg = new MailMessage();
            msg.From = new MailAddress(argFromAddress);
            for (int i = 0; i < toAddresses.Length; i++)
            {
                msg.To.Add(new MailAddress(toAddresses[i].Trim()));
            }
            msg.Subject = argSubject;
            msg.Body = argContents;
            // A null path means the message goes without attachment.
            if (argAttachmentFilePath != null)
            {
                Attachment att = new Attachment(argAttachmentFilePath);
                msg.Attachments.Add(att);
            }
            SmtpClient client = new SmtpClient(argHost, argPort);
            // Credentials are always set from the given user name and password, whatever the SSL
            // choice.
            client.Credentials = new NetworkCredential(argUserName, argPassword);
            if (isSsl)
            {
                // SSLを使用するようにする
                client.EnableSsl = true;
            }
            client.Timeout = 100000;//100秒
            // An exception from Send reaches the caller, after msg, its attachment and the client
            // are released.
            try
            {
                client.Send(msg);
            }
            finally
            {
                msg.Dispose();
                client.Dispose();
            }
        }

        /// <summary>
        /// 指定分内のファイルのグラフタイルを作成し、指定したメールアドレスに送る。
        /// </summary>
        /// <param name="argMinutes">指定分。</param>
        /// <param name="hourlySendMailPreSentence">本文の前に付けるメッセージ。</param>
        /// <param name="hourlySendMailFromAddress">送り元メールアドレス。</param>
        /// <param name="hourlySendMailToAddress">送り先メールアドレス。</param>
        /// <param name="hourlySendMailHost">ホスト。</param>
        /// <param name="hourlySendMailPort">ポート番号。</param>
        /// <param name="hourlySendMailUserName">ユーザ名。</param>
        /// <param name="hourlySendMailPassword">パスワード。</param>
        /// <param name="isAddGraph">グラフタイルを添付するか</param>
        /// <returns>メールを送信したか。</returns>
        public static Boolean sendmailWithGraph(int argMinutes
            , String hourlySendMailPreSentence, String hourlySendMailFromAddress,
            String hourlySendMailToAddress, String hourlySendMailHost, int hourlySendMailPort, String hourlySendMailUserName,
            String hourlySendMailPassword, Boolean isAddGraph)
        {
            // Same listing and empty check as sendmailWithPicture, but with a fixed subject and
            // body, no minimum or maximum, and no CSV row.
            DGData[] dgDatas = getList(argMinutes);
            if (dgDatas.Length == 0)
            {
                return false;
            }
            StringBuilder details = new StringBuilder();
            double sum = 0;
            int errorCount = 0;
            for (int i = 0; i < dgDatas.Length; i++)
            {
                // Detail lines show Value, which is 0 for error readings, rather than the raw
                // text.
                details.Append(dgDatas[i].Time.ToString("yyyy/MM/dd HH:mm:ss") + " [" + dgDatas[i].Value + "]" + System.Environment.NewLine);
                if (dgDatas[i].isError)
                {
                    errorCount++;
                }
                else
                {
                    sum += dgDatas[i].Value;
                }
            }
            // Rounded to 2 places here, unlike the 3 places in sendmailWithPicture. With every
            // reading an error there is nothing to average, and 0 is reported.
            double average = dgDatas.Length == errorCount ? 0.0 : Math.Round(sum / (dgDatas.Length - errorCount), 2);
            String subject = "[1時間毎計測値]" + dgDatas[0].Time.ToString("yyyy/MM/dd HH:mm:ss") + " から" + argMinutes + "分間 平均 [" + average + "]";
            String contents = hourlySendMailPreSentence + System.Environment.NewLine + dgDatas[0].Time.ToString("yyyy/MM/dd HH:mm:ss") + " から "
                + dgDatas[dgDatas.Length - 1].Time.ToString("yyyy/MM/dd HH:mm:ss") + " までのデータ" + System.Environment.NewLine
                + "データ数 [" + dgDatas.Length + "], うちエラー数 [" + errorCount + "], 平均[" + average + "]" + System.Environment.NewLine
                + details.ToString() + System.Environment.NewLine
                + "by DGStream (http://dgstream.example/)";

            // The sheet is saved with a _T suffix even when isAddGraph is false; only the
            // attachment depends on that flag.
            Bitmap tiledBitmap = getTiledBitmap(dgDatas);
            String filePath = Path.Combine(DGStreamIniFile.getInstance().getString("SaveFolderPath"), "DGS_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_T.jpg");
            tiledBitmap.Save(filePath);
            tiledBitmap.Dispose();

            // This MailMessage constructor parses the recipient string itself, and it accepts
            // comma-separated addresses.
            MailMessage msg = new MailMessage(hourlySendMailFromAddress, hourlySendMailToAddress, subject, contents);

            if (isAddGraph)
            {
                Attachment att = new Attachment(filePath);
                msg.Attachments.Add(att);
            }

            // EnableSsl is not set here, so the client keeps its default.
            SmtpClient client = new SmtpClient(hourlySendMailHost, hourlySendMailPort);
            client.Credentials = new NetworkCredential(hourlySendMailUserName, hourlySendMailPassword);
            client.Timeout = 100000;//100秒
            try
            {
                client.Send(msg);
            }
            finally
            {
                msg.Dispose();
                client.Dispose();
            }
            return true;
        }

        /// <summary>
        /// グラフの画像を生成する。
        /// </summary>
        /// <param name="dgDatas">線量データ配列。</param>
        /// <returns>グラフ描画された画像。</returns>
        public static Bitmap getGraphBitmap(DGData[] dgDatas)
        {
            // The canvas is always GRAPH_WIDTH by GRAPH_HEIGHT, whatever the tile sizes; drawing
            // past its edges is clipped.
            Bitmap graph = new Bitmap(DGData.GRAPH_WIDTH, DGData.GRAPH_HEIGHT, PixelFormat.Format24bppRgb);
            Graphics graphics = Graphics.FromImage(graph);

            Bitmap[] bitmaps = new Bitmap[dgDatas.Length];
            // Same row layout as getTiledBitmap: rows of COL_LEN images, each row as tall as its
            // tallest image.
            int width = 0, colLen = 0, rowWidth = 0, maxRowHeight = 0, height = 0;
            for (int i = 0; i < dgDatas.Length; i++)
            {
                String path = Path.Combine(DGStreamIniFile.getInstance().getString("SaveFolderPath"), dgDatas[i].fileName);
                bitmaps[i] = new Bitmap(path);
                colLen++;
                rowWidth += bitmaps[i].Width;
                if (bitmaps[i].Height > maxRowHeight)
                {
                    maxRowHeight = bitmaps[i].Height;
                }
                if (COL_LEN <= colLen)
                {
                    if (rowWidth > width)
                    {
                        width = rowWidth;
                    }
                    colLen = 0;
                    rowWidth = 0;
                    height += maxRowHeight;
                    maxRowHeight = 0;
                }
            }
            if (colLen > 0)
            {
                if (rowWidth > width)
                {
                    width = rowWidth;
                }
                height += maxRowHeight;
            }
            colLen = 0;
            maxRowHeight = 0;
            int x = 0, y = 0;
            // Images are placed left to right from the top-left corner and released once drawn.
            for (int i = 0; i < bitmaps.Length; i++)
            {
                graphics.DrawImage(bitmaps[i], x, y);
                x += bitmaps[i].Width;
                if (bitmaps[i].Height > maxRowHeight)
                {
                    maxRowHeight = bitmaps[i].Height;
                }
                colLen++;
                if (COL_LEN <= colLen)
                {
                    colLen = 0;
                    y += maxRowHeight;
                    maxRowHeight = 0;
                    x = 0;
                }
                bitmaps[i].Dispose();
            }
            graphics.Dispose();
            return graph;
        }

        /// <summary>
        /// 線量データ時間。
        /// </summary>
        public DateTime Time
        {
            get { return dateTime; }
        }

        /// <summary>
        /// 線量データ。
        /// </summary>
        public String ValueString
        {
            get { return valueString; }
        }

        /// <summary>
        /// 線量データがエラーかどうか。
        /// </summary>
        public Boolean isError
        {
            // True when the reading text contains AreaBitmap.ERROR_STR anywhere in it.
            get { return valueString.Contains(AreaBitmap.ERROR_STR); }
        }

        /// <summary>
        /// 線量データをdoubleで返す。
        /// </summary>
        public double Value
        {
            get 
            {
                // Error readings give 0.0, so callers check isError first to keep them out of
                // sums; other text is parsed with the current culture, and text that is not a
                // number makes double.Parse throw FormatException.
                if (!valueString.Contains(AreaBitmap.ERROR_STR))
                {
                    return double.Parse(valueString);
                }
                else
                {
                    return 0.0;
                }
            }
        }
    }
}
