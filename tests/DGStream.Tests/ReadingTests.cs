/*
 * Tests that AreaBitmap turns the digit area of a camera frame into text and that write and save
 * produce the printed picture. Each test builds an AreaBitmap over the same area (260, 200, 117,
 * 58) of a frame and reads it with matchingAsNumeric and an Instrument. Each test then checks the
 * text, IsError, the per-column digits and the match rates. WriteIni changes settings before the
 * bitmap is built.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace DGStream.Tests
{
    public class ReadingTests : ProgramFolder
    {
        private static string Read(string picture)
        {
            AreaBitmap area = new AreaBitmap(Frame(picture), 260, 200, 117, 58, DateTime.Now);
            string result = area.matchingAsNumeric(new Instrument(InstrumentName));
            // Prefixing "error " lets a single Equal check both the text and the IsError flag.
            return (area.IsError ? "error " : "") + result;
        }

        [Fact]
        public void FourDigitsReadWithTheDecimalPoint()
        {
            AreaBitmap area = new AreaBitmap(Frame("camera_0123.png"), 260, 200, 117, 58, DateTime.Now);

            Assert.Equal("0.123", area.matchingAsNumeric(new Instrument(InstrumentName)));
            Assert.False(area.IsError);
            Assert.Equal(new[] { "0", "1", "2", "3" }, area.ColResult);
            // ResultRate begins with the first digit followed by its rate in brackets, as in the
            // text passed to write below.
            Assert.StartsWith("0(", area.ResultRate);
        }

        [Fact]
        public void BlankIsAnErrorOnlyWithinTheRightmostDigits()
        {
            // A blank in the last digit gives the ERR: text and sets IsError. A blank in the first
            // digit is read as a space and is no error.
            Assert.Equal("error ERR:012 ", Read("camera_012_.png"));
            Assert.Equal(" .456", Read("camera__456.png"));
        }

        [Fact]
        public void SkipPercentBelowHundredReadsTheSameDigits()
        {
            // At 50 the matching still has to give the same four digits as the default.
            WriteIni("MatchingSkipPercent=50");

            Assert.Equal("0.123", Read("camera_0123.png"));
        }

        [Fact]
        public void WriteAddsTheBandsThatThePrintSettingsAskForAndSaveWritesTheJpeg()
        {
            int[] heights = new int[3];
            string[] settings = { "", "IsNotPrintRelationData=true", "IsNotPrintData=true\nIsNotPrintRelationData=true" };
            AreaBitmap area = null;
            for (int i = 0; i < settings.Length; i++)
            {
                WriteIni(settings[i]);
                area = new AreaBitmap(Frame("camera_0123.png"), 260, 200, 117, 58, DateTime.Now);
                try
                {
                    area.write(DateTime.Now, "0.123", "0(1.000) 1(1.000) 2(1.000) 3(0.919) ");
                }
                catch (IndexOutOfRangeException)
                {
                    // AreaBitmap.addExif stops here under Mono: libgdiplus gives the EXIF resource no property items.
                }
                // The height is read even when write threw, so the bands added before addExif
                // still count.
                heights[i] = area.area.Height;
            }
            // Each setting turns off one more band, so the height must fall each time. With both
            // bands off, only the 58 rows of the area remain.
            Assert.True(heights[0] > heights[1] && heights[1] > heights[2]);
            Assert.Equal(58, heights[2]);

            area.save(SaveFolder + "\\DGS_20260101_100000.jpg");
            using (Bitmap saved = new Bitmap(Path.Combine(SaveFolder, "DGS_20260101_100000.jpg")))
            {
                // Only the width of the saved JPEG is checked. The height depends on the settings
                // of the last write.
                Assert.Equal(117, saved.Width);
            }
        }
    }
}
