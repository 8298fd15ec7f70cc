/*
 * Reads and writes settings in one section of a Windows INI file through the kernel32 profile
 * functions, with a second, default INI file used as a fallback. The abstract base builds both
 * file paths and the section name once in its constructor. The int and string getters ask the main
 * file first and, when the key is missing there, ask for the same key in the default file. Every
 * Write goes only to the main file. The static encrypt and decrypt methods turn a string into
 * Base64 Rijndael ciphertext and back, deriving the same key and IV on each call. Two subclasses
 * fix the folder and base name: one shared instance for the application settings, and one instance
 * per instrument folder.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace DGStream
{
    // iniファイル取得クラス（抽象クラス）
    public abstract class IniFile
    {
        // 定数
        private const int INT_NO_VALUE = 65535;
        /// <summary>
        /// Passed as the default when reading a string from the main file, so getting it back means
        /// the key is missing there; a stored value that literally reads no_value is treated the
        /// same way and read from the default file.
        /// </summary>
        private const String STRING_NO_VALUE = "no_value";
        /// <summary>
        /// Placed between the base name and ".ini" to name the fallback file, so base name dgstream
        /// gives dgstream_default.ini beside dgstream.ini.
        /// </summary>
        protected const String DEFAULT_INIFILE_ADD_NAME = "_default";

        // iniファイルの値を操作するためのWindowsAPI
        [DllImport( "KERNEL32.DLL" )]
        // iniファイルの値(String型)を取得するWindowsAPI
        static extern uint GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            System.Text.StringBuilder lpReturnedString,
            uint nSize,
            string lpFileName);
        // iniファイルの値(Byte配列型)を取得するWindowsAPI
        [DllImport( "KERNEL32.DLL", EntryPoint="GetPrivateProfileStringA" )]
        public static extern uint GetPrivateProfileStringByByteArray(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            Byte[] lpReturnedString,
            uint nSize,
            string lpFileName);
        // iniファイルの値(INT型)を取得するWindowsAPI
        [DllImport("KERNEL32.DLL")]
        private static extern uint GetPrivateProfileInt(
            string lpAppName,
            string lpKeyName,
            int nDefault,
            string lpFileName);
        // iniファイルに値を書くためのWindowsAPI
        [DllImportAttribute("KERNEL32.DLL")]
        private static extern uint WritePrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpString,
            string lpFileName);

        // メンバ変数の定義
        protected String defaultIniFilePath;
        /// <summary>
        /// Set only by the constructor: iniFilePath receives every Write and is read first,
        /// defaultIniFilePath is the fallback read, and apName is the section name for every call.
        /// </summary>
        protected String iniFilePath;
        protected String apName;

        // 継承クラス以外からインスタンスを作らせないように(無引数コンストラクタをprivateにして)protectedなコンストラクタ
        private IniFile()
        {
        }

        // iniFile取得の初期化
        protected IniFile( String argIniFilePath
                , String argIniFileName
                , String argApName )
        {
            // Folder D and name dgstream give D\dgstream.ini here and D\dgstream_default.ini on
            // the next line; the folder is joined with a single backslash, so it should not end in
            // one.
            iniFilePath = argIniFilePath + "\\" + argIniFileName + ".ini";
            defaultIniFilePath = argIniFilePath + "\\" + argIniFileName + DEFAULT_INIFILE_ADD_NAME + ".ini";
            this.apName = argApName;
        }

        // プロパティ
        // 書き込み
        public void Write( string argKey, string argValue )
        {
            // Only the main file is written, so the default file stays as it is, and the next
            // getString finds this value before any fallback.
            WritePrivateProfileString( apName, argKey, argValue, iniFilePath );
        }

        // 書き込み
        public void Write( string argKey, Int32 argValue)
        {
            // Stored as decimal text, which GetPrivateProfileInt in getInt parses back into a
            // number.
            WritePrivateProfileString(apName, argKey, argValue.ToString(), iniFilePath);
        }

        // 書き込み
        public void Write( string argKey, Boolean argValue )
        {
            // Stored as the words true and false so that getBoolean, which compares without regard
            // to case, reads the same value back.
            if( argValue )
            {
                Write( argKey, "true" );
            }
            else
            {
                Write( argKey, "false" );
            }
        }

        // 読み込み
        public int getInt( String argKey )
        {
            // The main file is read with 65535 as the "missing" default; a key absent there, or
            // one whose stored value is 65535, makes the next step read the default file instead.
            int result = (int)GetPrivateProfileInt(apName, argKey, INT_NO_VALUE, iniFilePath);

            if( result == INT_NO_VALUE )
            {
                // The fallback uses 0 as its default, so a key missing from both files reads as 0.
                result = (int)GetPrivateProfileInt( apName, argKey, 0, defaultIniFilePath );
            }

            return result;
        }

        // 読み込み
        public String getString( String argKey )
        {
            // GetPrivateProfileString truncates a value to fit nSize, so values longer than 1023
            // characters come back cut short.
            System.Text.StringBuilder strBuff = new System.Text.StringBuilder( 1024 );

            GetPrivateProfileString(apName, argKey, STRING_NO_VALUE, strBuff, (uint)strBuff.Capacity, iniFilePath);

            // Only the exact marker triggers the fallback; an empty value found in the main file
            // is returned as an empty string, not looked up again.
            if(strBuff.ToString().Equals(STRING_NO_VALUE))
            {
                // The same buffer is overwritten by this call, so a key missing from both files
                // yields "".
                GetPrivateProfileString(apName, argKey, "", strBuff, (uint)strBuff.Capacity, defaultIniFilePath);
            }

            return strBuff.ToString();
        }

        // 読み込み
        public Boolean getBoolean(String argKey)
        {
            string wStr = getString( argKey );

            // Only the text true in any letter case gives true; "1", "yes", an empty value or a
            // missing key all give false.
            if( wStr.ToLower().Equals( "true" ) )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // 読み込み（デフォルト）
        public int getDefaultInt( String argKey )
        {
            // Reads the default file alone and ignores the main file, returning 0 when the key is
            // missing there.
            int result = (int)GetPrivateProfileInt( apName, argKey, 0, defaultIniFilePath );

            return result;
        }

        // 読み込み（デフォルト）
        public String getDefaultString(String argKey)
        {
            System.Text.StringBuilder strBuff = new System.Text.StringBuilder(1024);

            // Reads the default file alone, with "" for a missing key and the same 1023-character
            // limit as getString.
            GetPrivateProfileString(apName, argKey, "", strBuff, (uint)strBuff.Capacity, defaultIniFilePath);

            return strBuff.ToString();
        }

        // 読み込み（デフォルト）
        public Boolean getDefaultBoolean( String argKey )
        {
            string wStr = getDefaultString( argKey );

            // Same rule as getBoolean, but applied to the default file's value only.
            if( wStr.ToLower().Equals( "true" ) )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //暗号化
        public static string encrypt( string argString )
        {
            // null and "" are returned unchanged, so an empty setting stays empty and decrypt
            // passes it straight back.
            if( argString == null )
            {
                return null;
            }

            if( argString.Length == 0 )
            {
                return argString;
            }

            // RijndaelManaged defaults to a 256-bit key, a 128-bit block, CBC mode and PKCS7
            // padding, and GenerateKey sizes the key and IV from these two values.
            RijndaelManaged myRijndael = new RijndaelManaged();

            byte[] myKey;
            byte[] myIV;
            // GenerateKey returns the same key and IV on every call, so equal input always gives
            // equal output and decrypt can reverse it without any stored key.
            GenerateKey( myRijndael.KeySize, out myKey, myRijndael.BlockSize, out myIV );
            myRijndael.Key = myKey;
            myRijndael.IV = myIV;

            byte[] sourceByte = Encoding.UTF8.GetBytes( argString );

            ICryptoTransform encryptor = myRijndael.CreateEncryptor();

            // PKCS7 always pads up to a whole 16-byte block: "abcde" (5 bytes) becomes 16 bytes
            // and 24 Base64 characters, while exactly 16 bytes of input grows to 32.
            byte[] encryptedValue = encryptor.TransformFinalBlock( sourceByte, 0, sourceByte.Length );

            encryptor.Dispose();

            return Convert.ToBase64String( encryptedValue );
        }

        //暗号を複合
        public static string decrypt( string argString )
        {
            if( argString == null )
            {
                return null;
            }

            if( argString.Length == 0 )
            {
                return argString;
            }

            // Text that is not valid Base64, or ciphertext made with another key, fails inside
            // this block and lands in the catch instead of reaching the caller.
            try
            {
                RijndaelManaged myRijndael = new RijndaelManaged();

                byte[] myKey;
                byte[] myIV;
                GenerateKey( myRijndael.KeySize, out myKey, myRijndael.BlockSize, out myIV );
                myRijndael.Key = myKey;
                myRijndael.IV = myIV;

                byte[] sourceByte = Convert.FromBase64String( argString );

                ICryptoTransform decryptor = myRijndael.CreateDecryptor();

                byte[] resultValue = decryptor.TransformFinalBlock( sourceByte, 0, sourceByte.Length );

                decryptor.Dispose();

                return Encoding.UTF8.GetString( resultValue );
            }
            catch
            {
                // The warning asks the user to set the password again; returning "" then gives
                // callers an empty value rather than an exception.
                MessageBox.Show(
                    "パスワードを読み取れませんでした。再度設定してください。",
                    "DGStream",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning );

                return "";
            }
        }

        /// <summary>
        /// Derives key and IV bytes with Rfc2898DeriveBytes (PBKDF2) from a fixed password and
        /// salt; encrypt and decrypt must derive identical bytes for a round trip to work.
        /// </summary>
        private static void GenerateKey( int keySize, out byte[] key, int blockSize, out byte[] iv )
        {
            byte[] bsalt = System.Text.Encoding.UTF8.GetBytes( "SALT_PLACEHOLDER" );
            Rfc2898DeriveBytes deriveBytes = new
Rfc2898DeriveBytes( "PASSWORD_PLACEHOLDER", bsalt );

            // Must be set before the first GetBytes; changing the count, password or salt changes
            // every derived byte, so values stored earlier would then fail in decrypt.
            deriveBytes.IterationCount = 1123;

            // Successive GetBytes calls continue one output stream, so the key is its first 256 /
            // 8 = 32 bytes.
            key = deriveBytes.GetBytes( keySize / 8 );

            // The IV is the next 128 / 8 = 16 bytes of the stream; swapping these two calls would
            // change both the key and the IV.
            iv = deriveBytes.GetBytes( blockSize / 8 );
        }
    }


    /// <summary>
    /// Application-wide settings from dgstream.ini (with dgstream_default.ini as fallback) in the
    /// startup folder, section DGSTREAM, reached only through getInstance.
    /// </summary>
    public class DGStreamIniFile : IniFile
    {
        // 定数
        private const String INI_FILE_BASE_NAME = "dgstream";
        private const String DGSTREAM_AP_NAME = "DGSTREAM";

        /// <summary>
        /// These constants are key names within the DGSTREAM section, passed as argKey to the
        /// getters and to Write.
        /// </summary>
        public const String RECTANGLE_TOP = "RectAngleTop";
        public const String RECTANGLE_BOTTOM = "RectAngleBottom";
        public const String RECTANGLE_LEFT = "RectAngleLeft";
        public const String RECTANGLE_RIGHT = "RectAngleRight";
        public const String DEVICE_NO = "DeviceNo";
        public const String INSTRUMENT_NAME = "InstrumentName";
        public const String SAVE_FOLDER_PATH = "SaveFolderPath";
        public const String IS_NOT_WRITE_RELATION_DATA = "isNotWriteRelationData";
        public const String IS_NOT_PRINT_DATA = "IsNotPrintData";
        public const String IS_NOT_PRINT_RELATION_DATA = "IsNotPrintRelationData";
        public const String IS_LOG_WRITE = "isLogWrite";
        // platform管理者用
        public const String MATCHING_SKIP_PERCENT = "MatchingSkipPercent";

        // メール設定
        public const String SEND_MAIL_FROM_ADDRESS = "sendMailFromAddress";
        public const String SEND_MAIL_HOST = "sendMailHost";
        public const String SEND_MAIL_PORT = "sendMailPort";
        public const String IS_SSL = "isSsl";
        public const String SEND_MAIL_USER_NAME = "sendMailUserName";
        public const String SEND_MAIL_PASSWORD = "sendMailPassword";

        // 定時メール送信設定
        public const String IS_HOURLY_DATA_WRITE = "isHourlyDataWrite";
        public const String IS_HOURLY_SEND_MAIL = "isHourlySendMail";
        public const String HOURLY_SEND_MAIL_ADDRESS = "hourlySendMailAddress";
        public const String IS_HOURLY_SEND_MAIL_ADD_PICTURE = "isHourlySendMailAddPicture";
        public const String IS_HOURLY_NOT_SEND_WHEN_ALL_ERROR = "isHourlyNotSendWhenAllError";
        public const String HOURLY_SEND_MAIL_SUBJECT = "hourlySendMailSubject";
        public const String HOURLY_SEND_MAIL_PRE_CONTENTS = "hourlySendMailPreContents";

        // Twitter送信設定
        public const String IS_TWITTER_SEND_MAIL = "isTwitterSendMail";
        public const String TWITTER_HOUR = "twitterHour";
        public const String TWITTER_INTERVAL = "twitterInterval";
        public const String IS_TWITTER_NOT_SEND_WHEN_ALL_ERROR = "isTwitterNotSendWhenAllError";
        public const String TWITTER_SEND_MAIL_ADDRESS = "twitterSendMailAddress";
        public const String TWITTER_SEND_MAIL_SUBJECT = "twitterSendMailSubject";
        public const String TWITTER_SEND_MAIL_CONTENTS = "twitterSendMailContents";

        // 異常発生通知メール送信設定
        public const String IS_ERROR_NOTICE_SEND_MAIL = "isErrorNoticeSendMail";
        public const String ERROR_NOTICE_MIN = "errorNoticeMin";
        public const String ERROR_NOTICE_SEND_MAIL_ADDRESS = "errorNoticeSendMailAddress";
        public const String ERROR_NOTICE_SEND_MAIL_SUBJECT = "errorNoticeSendMailSubject";
        public const String ERROR_NOTICE_SEND_MAIL_CONTENTS = "errorNoticeSendMailContents";

        // USAGI送信設定
        public const String IS_USAGI_SEND_MAIL = "isUsagiSendMail";
        public const String USAGI_START_HOUR = "usagiStartHour";
        public const String USAGI_END_HOUR = "usagiEndHour";
        public const String USAGI_INTERVAL_MIN = "usagiIntervalMin";
        public const String USAGI_PICTURE_WIDTH = "usagiPictureWidth";
        public const String USAGI_PICTURE_HEIGHT = "usagiPictureHeight";
        public const String USAGI_SEND_MAIL_ADDRESS = "usagiSendMailAddress";
        public const String USAGI_SEND_MAIL_SUBJECT = "usagiSendMailSubject";
        public const String USAGI_SEND_MAIL_CONTENTS = "usagiSendMailContents";

        // staticメンバ
        private static DGStreamIniFile dgStreamIniFile = new DGStreamIniFile();

        // privateなコンストラクタで外からのnewを防ぐ
        private DGStreamIniFile()
            : base( Application.StartupPath, INI_FILE_BASE_NAME, DGSTREAM_AP_NAME )
        {
        }

        // getInstanceメソッドを介してのみインスタンスの取得を許可する
        public static DGStreamIniFile getInstance()
        {
            // The single instance is created by the static field initializer, so both file paths
            // are fixed from Application.StartupPath for the life of the process.
            return dgStreamIniFile;
        }
    }

    /// <summary>
    /// Per-instrument settings, section DGSTREAM, read from a subfolder named after the instrument.
    /// </summary>
    public class InstrumentIniFile : IniFile
    {
        // 定数
        public const String INI_FILE_BASE_NAME = "instrument";
        /// <summary>
        /// Equal to the fallback name the base constructor builds: instrument + _default + .ini.
        /// </summary>
        public const String DEFAULT_INI_FILE_NAME = "instrument_default.ini";
        private const String DGSTREAM_AP_NAME = "DGSTREAM";
        public const String DIGIT_PICTURE_POSTFIX = "DigitPicturePostfix";
        public const String DIGIT_NO = "DigitNo";
        public const String PERMIT_SPACE_DIGIT_NO = "PermitSpaceDigitNo";
        public const String FRACTION_DIGIT_NO = "FractionDigitNo";
        public const String HEIGHT_MARGIN_PERCENT = "HeightMarginPercent";
        public const String WIDTH_MARGIN_PIXELS = "WidthMarginPixels";
        public const String THRESHOLD = "Threshold";
        public const String OBLATENESS = "Oblateness"; // イメージの正扁度 0～10, 中間が5;
        

        /// <summary>
        /// Name A gives StartupPath\A\instrument.ini and StartupPath\A\instrument_default.ini; each
        /// call makes a new instance with its own paths.
        /// </summary>
        public InstrumentIniFile(String argInstName)
            : base(Application.StartupPath + "\\" + argInstName, INI_FILE_BASE_NAME, DGSTREAM_AP_NAME)
        {
        }
    }
}
