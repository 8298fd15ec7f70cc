/*
 * Tests CapturePlus against a picture file named by the DGSTREAM_CAMERA_IMAGE variable instead of
 * a live camera. The frame must come back upright, gray-scaling must give equal channels, and a
 * missing file must end in InvalidOperationException.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SnapShot;
using Xunit;

namespace DGStream.Tests
{
    public class CameraTests : ProgramFolder
    {
        [Fact]
        public void GetImageGivesThePictureUprightAndGrayScaleEqualsItsChannels()
        {
            string path = Path.Combine(SaveFolder, "corner.png");
            using (Bitmap picture = new Bitmap(640, 480))
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.Clear(Color.White);
                // The red block sits in the top-left corner. Red at (5,5) with white at (5,470)
                // shows the frame is not flipped vertically, and white at (630,5) shows it is not
                // mirrored.
                g.FillRectangle(Brushes.Red, 0, 0, 40, 20);
                picture.Save(path);
            }
            Environment.SetEnvironmentVariable("DGSTREAM_CAMERA_IMAGE", path);
            CapturePlus capture = new CapturePlus(0, 640, 480, 24, new Panel());

            Bitmap frame = (Bitmap)capture.getImage();
            Assert.Equal(Color.Red.ToArgb(), frame.GetPixel(5, 5).ToArgb());
            Assert.Equal(Color.White.ToArgb(), frame.GetPixel(5, 470).ToArgb());
            Assert.Equal(Color.White.ToArgb(), frame.GetPixel(630, 5).ToArgb());

            Color gray = CapturePlus.toGrayScale(frame).GetPixel(5, 5);
            // A gray level strictly between black and white shows that red was mixed into one
            // level rather than clipped.
            Assert.True(gray.R == gray.G && gray.G == gray.B && gray.R > 0 && gray.R < 255);
            capture.Dispose();
        }

        [Fact]
        public void WithoutAPictureGetImageRetriesAndThrows()
        {
            Environment.SetEnvironmentVariable("DGSTREAM_CAMERA_IMAGE", Path.Combine(SaveFolder, "none.png"));
            CapturePlus capture = new CapturePlus(0, 640, 480, 24, new Panel());

            Assert.Throws<InvalidOperationException>(() => capture.getImage());
        }
    }
}
