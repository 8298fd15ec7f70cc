/*
 * Tests the settings readers. The user file overrides the default file key by key, values are
 * trimmed, booleans read case-insensitively and unknown keys read as 0 or empty. Written values
 * read back, and the password cipher round-trips while bad input reads empty with one message.
 */
using Xunit;

namespace DGStream.Tests
{
    public class IniFileTests : ProgramFolder
    {
        [Fact]
        public void UserFileWinsAndMissingKeysFallBackToTheDefaultFile()
        {
            WriteIni("MatchingSkipPercent=50", "isSsl=TRUE", "sendMailUserName = taro ");
            DGStreamIniFile ini = DGStreamIniFile.getInstance();

            Assert.Equal(50, ini.getInt("MatchingSkipPercent"));
            Assert.True(ini.getBoolean("isSsl"));
            Assert.Equal("taro", ini.getString("sendMailUserName"));
            Assert.Equal("localhost", ini.getString("sendMailHost"));
            Assert.Equal(2525, ini.getInt("sendMailPort"));
            Assert.True(ini.getBoolean("isLogWrite"));
            Assert.Equal(0, ini.getInt("noSuchKey"));
            Assert.Equal("", ini.getString("noSuchKey"));

            InstrumentIniFile instrument = new InstrumentIniFile(InstrumentName);
            Assert.Equal(4, instrument.getInt(InstrumentIniFile.DIGIT_NO));
            Assert.Equal("0.7", instrument.getString(InstrumentIniFile.THRESHOLD));
        }

        [Fact]
        public void WriteThenReadGivesTheValueBack()
        {
            DGStreamIniFile ini = DGStreamIniFile.getInstance();
            // Writing a key twice keeps only the last value, and keys written in the test setup
            // are left as they were.
            ini.Write("sendMailHost", "mail.example");
            ini.Write("sendMailPort", 587);
            ini.Write("isSsl", true);
            ini.Write("sendMailHost", "smtp.example");

            Assert.Equal("smtp.example", ini.getString("sendMailHost"));
            Assert.Equal(587, ini.getInt("sendMailPort"));
            Assert.True(ini.getBoolean("isSsl"));
            Assert.Equal(SaveFolder, ini.getString("SaveFolderPath"));
        }

        [Fact]
        public void PasswordRoundTripsEncryptedAndABadOneReadsEmpty()
        {
            string stored = IniFile.encrypt("pässwörd");
            Assert.NotEqual("pässwörd", stored);
            Assert.Equal("pässwörd", IniFile.decrypt(stored));

            using (MessageBoxes boxes = new MessageBoxes())
            {
                // Text that is not valid base64 returns empty and raises exactly one message box
                // instead of throwing.
                Assert.Equal("", IniFile.decrypt("not base64!"));
                Assert.Single(boxes.Texts);
            }
        }
    }
}
