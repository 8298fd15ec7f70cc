// Stand-in for SnapShot.Capture, the DirectShow webcam grabber that CapturePlus derives from.
// This host has no camera: each frame is the picture file named by the environment variable
// DGSTREAM_CAMERA_IMAGE, read again at every Click, drawn on an iWidth x iHeight 24bpp frame
// with its rows bottom-up, as a DirectShow sample grabber gives them. libgdiplus reads a 24bpp
// bitmap made on memory at 4 bytes a pixel (seen on this host), so each pixel takes 4 bytes here.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SnapShot
{
    class Capture
    {
        private int width;
        private int height;
        private int stride;
        private Control preview;

        public Capture(int iDeviceNum, int iWidth, int iHeight, short iBPP, Control hControl)
        {
            width = iWidth;
            height = iHeight;
            stride = iWidth * 4;
            preview = hControl;
        }

        // Returns a frame in memory from Marshal.AllocCoTaskMem, which the caller frees.
        public IntPtr Click()
        {
            String path = Environment.GetEnvironmentVariable("DGSTREAM_CAMERA_IMAGE");
            if (path == null || !System.IO.File.Exists(path))
            {
                throw new InvalidOperationException("カメラ画像 [" + path + "] がありません。");
            }
            Bitmap frame = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            using (Image picture = Image.FromFile(path))
            using (Graphics g = Graphics.FromImage(frame))
            {
                g.Clear(Color.Black);
                g.DrawImage(picture, new Rectangle(0, 0, picture.Width, picture.Height));
            }

            IntPtr buffer = Marshal.AllocCoTaskMem(stride * height);
            BitmapData data = frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
            byte[] row = new byte[stride];
            for (int y = 0; y < height; y++)
            {
                Marshal.Copy(data.Scan0 + (height - 1 - y) * data.Stride, row, 0, stride);
                Marshal.Copy(row, 0, buffer + y * stride, stride);
            }
            frame.UnlockBits(data);

            Image last = preview.BackgroundImage;
            preview.BackgroundImage = frame;
            if (last != null)
            {
                last.Dispose();
            }
            return buffer;
        }

        public int Width
        {
            get { return width; }
        }

        public int Height
        {
            get { return height; }
        }

        public int Stride
        {
            get { return stride; }
        }

        public void Dispose()
        {
            preview.BackgroundImage = null;
        }
    }
}
