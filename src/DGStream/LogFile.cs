/*
 * Writes log lines to an optional file and to an optional on-screen TextBox through one shared
 * instance. Each write reads the settings again to decide whether to append to DGData.log in the
 * save folder. Then, under a static lock, it appends the file entry and, unless the call is
 * file-only, a line in the TextBox. init must be given a TextBox before screen output appears;
 * until then only the file is written.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace DGStream
{
    // log file 出力クラス
    class LogFile
    {
        // staticメンバ
        private static LogFile logFile = new LogFile();
        /// <summary>
        /// Static lock that keeps the file append and the TextBox update of one entry from
        /// interleaving with another write.
        /// </summary>
        private static Object lockObj = new Object();

        // メンバ変数の定義
        private TextBox textBox;
        private string logFilePath;

        // privateなコンストラクタで外からのnewを防ぐ
        LogFile()
        {
        }


        // getInstanceメソッドを介してのみインスタンスの取得を許可する
        public static LogFile getInstance()
        {
            return logFile;
        }


        // 初期化処理
        public void init( TextBox argTextBox )
        {
            this.textBox = argTextBox;
        }

        private void writeFile( String argLog, Exception ex )
        {

            // Opening with append true adds to an existing log or creates it; code page 932 fixes
            // the file's text encoding.
            using( System.IO.StreamWriter writer = new System.IO.StreamWriter(
                    logFilePath, true, Encoding.GetEncoding( 932 ) ) )
            {
                writer.WriteLine( DateTime.Now.ToString( "yyyy/MM/dd HH:mm:ss " ) + argLog );
                if( ex != null )
                {
                    writer.WriteLine( Application.ProductName + " Ver:[" + Application.ProductVersion + "]" );
                    writer.WriteLine( ex.ToString() );
                    writer.WriteLine( ex.Message );
                    writer.WriteLine( ex.StackTrace );
                }

                writer.Close();
            }
        }

        private void writeTextBox( string argLog )
        {
            // The on-screen line uses a shorter timestamp than the file entry, without the year.
            String txt = DateTime.Now.ToString( "MM/dd HH:mm:ss " ) + argLog + Environment.NewLine;
            this.textBox.Text = this.textBox.Text + txt;
        }

        // 書き込み
        private void write( String argLog, Exception ex, bool isOnlyFile )
        {
            DGStreamIniFile inifile = DGStreamIniFile.getInstance();

            if( inifile.getBoolean( DGStreamIniFile.IS_LOG_WRITE ) )
            {
                // isLogWrite is read on every call, so switching it or the save folder in the
                // settings takes effect from the next entry onward.
                logFilePath = inifile.getString( DGStreamIniFile.SAVE_FOLDER_PATH ) + "\\DGData.log";
            }
            else
            {
                logFilePath = null;
            }
            // logファイルへ出力
            try
            {
                lock( lockObj )
                {
                    if( logFilePath != null )
                    {
                        writeFile( argLog, ex );
                    }

                    // The TextBox line is added even when file logging is off, as long as init has
                    // supplied a TextBox.
                    if( (!isOnlyFile) && (textBox != null) )
                    {
                        writeTextBox( argLog );
                    }
                }
            }
            catch( Exception ex2 )
            {
                // A failure while writing is shown in an error dialog and not rethrown, so logging
                // never stops the caller.
                MessageBox.Show( "ログ出力に失敗しました。("
                    + ex2.Message + ")",
                        "線量計自動読取りソフト DGStream エラー発生",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error );
            }
        }

        // 書き込み（ファイルのみ）
        public void writeLog( String argLog )
        {
            // writeLog goes only to the file; the write overloads also append to the TextBox.
            write( argLog, null, true );
        }

        // 書き込み（ファイルのみ）
        public void writeLog( String argLog, Exception ex )
        {
            write( argLog, ex, true );
        }

        // 書き込み
        public void write( String argLog )
        {
            write( argLog, null, false );
        }

        // 書き込み
        public void write( String argLog, Exception ex )
        {
            write( argLog, ex, false );
        }
    }
}
