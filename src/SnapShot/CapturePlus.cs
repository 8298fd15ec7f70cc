/*
 * Extends Capture with frame grabbing as a Bitmap, a grayscale conversion, and the driver's
 * settings dialog for a video input device. getImage frees the unmanaged buffer left by the
 * previous grab, retries Click until it returns a buffer, and wraps that buffer as a 24-bit Bitmap
 * flipped top to bottom. Dispose frees the last buffer. dispProperty finds a DirectShow video
 * input device by name, binds it to a filter and opens its property pages, or the Video for
 * Windows configuration dialog when the filter has no property pages.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using DirectShowLib;

namespace SnapShot
{
    // 子クラス定義
    class CapturePlus : Capture
    {
        // プロパティフレーム表示用
        [DllImport("oleaut32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int OleCreatePropertyFrame(
                            IntPtr hwndOwner,       //  parent window
                            int x,                  //  Horizontal position for dialog
                            int y,                  //  Vertical position for dialog
                            [MarshalAs(UnmanagedType.LPWStr)]
                            string lpszCaption,     //  Caption for dialog
                            int cObjects,           //  Number of filters in the array
                            [MarshalAs(UnmanagedType.Interface)]
                            ref object ppUnk,       //  Pointer to an array of IUnknown pointers
                            int cPages,             //  map direct to cauuid.cElems from the ISpecifyPropertyPages
                            IntPtr lpPageClsID,     //  Array of property page CLSIDs (use ispecifyPropertypages)
                            int lcid,               //  locale ID for dialog
                            int dwReserved,         //  Reserved
                            IntPtr lpvReserved      //  Reserved
                            );

        // クラスメンバ定義
        private IntPtr m_ip = IntPtr.Zero;	// ビットマップ情報保存用ポインタ

        // コンストラクタ
        public CapturePlus(int iDeviceNum, int iWidth, int iHeight, short iBPP, Control hControl)
            : base(iDeviceNum, iWidth, iHeight, iBPP, hControl)
        {
        }

        // 画像取得メソッド

        public Image getImage()
        {
            // メモリの開放
            if (m_ip != IntPtr.Zero)
            {
                // The buffer from the previous grab is freed here before the next one is taken.
                Marshal.FreeCoTaskMem(m_ip);
                m_ip = IntPtr.Zero;
            }

            // キャプチャに失敗した場合は最大5回まで再試行する

            int i = 0;
            // i counts failed attempts: failures 1 to 4 each wait 0.5 s and try again, and the
            // fifth failure is rethrown, so at most five grabs are tried.
            while (true)
            {
                try
                {
                    // キャプチャ取得
                    m_ip = Click();
                }
                catch (Exception e)
                {
                    i++;
                    if (i >= 5)
                    {
                        throw e;
                    }
                    // 0.5s待ってやり直し
                    System.Threading.Thread.Sleep(500);
                    continue;
                }

                break;
            }


            // ビットマップデータ生成
            Bitmap b = new Bitmap(Width, Height, Stride, PixelFormat.Format24bppRgb, m_ip);
            // 鏡像化して戻す
            b.RotateFlip(RotateFlipType.Rotate180FlipX);

            // The Bitmap is built over m_ip using the base class's Width, Height and Stride;
            // Rotate180FlipX has the net effect of a top-to-bottom flip with no left-right change.
            return b;
        }

        public static Bitmap toGrayScale(Image sImage)
        {
            // y=0.299R+0.587G+0.114B を利用して、グレースケールへ変換

            float[][] cel = new float[][] {
                new float[] {0.298912f, 0.298912f, 0.298912f, 0f, 0f}, 
                new float[] {0.586611f, 0.586611f, 0.586611f, 0f, 0f}, 
                new float[] {0.114478f, 0.114478f, 0.114478f, 0f, 0f}, 
                new float[] {0f       , 0f       , 0f       , 1f, 0f}, 
                new float[] {0f       , 0f       , 0f       , 0f, 1f}
            };     
            // Rows hold the weights for input R, G and B, and each of the three output columns
            // gets the same sum, so all channels become equal; pure red 255 gives about 255 *
            // 0.298912 ≈ 76 in every channel, and alpha passes through.
            ColorMatrix cmxPic = new ColorMatrix( cel );

            ImageAttributes iaPic = new ImageAttributes();
            iaPic.SetColorMatrix(cmxPic);

            // A new 24-bit bitmap is returned; the source image is left unchanged and not
            // disposed.
            Bitmap dImage = new Bitmap(sImage.Width, sImage.Height, PixelFormat.Format24bppRgb);
            Graphics dG = Graphics.FromImage(dImage);

            dG.DrawImage(sImage, 
                new Rectangle(0, 0, sImage.Width, sImage.Height), 
                0, 
                0, 
                sImage.Width, 
                sImage.Height, 
                GraphicsUnit.Pixel, 
                iaPic);
 
            dG.Dispose();
            iaPic.Dispose();

            return dImage;
        }

        public void dispProperty(string devicePath)
        {
            // devicePath is matched against each device's Name; when no device matches,
            // CreateFilter returns null and nothing is shown.
            IBaseFilter baseFilter = CreateFilter(FilterCategory.VideoInputDevice, devicePath);

            displayPropertyPage(baseFilter);
        }

        // Library
        IBaseFilter CreateFilter(System.Guid category, string friendlyname)
        {
            object source = null;
            System.Guid iid = typeof(IBaseFilter).GUID;
            foreach (DsDevice device in DsDevice.GetDevicesOfCat(category))
            {
                // Stops at the first device whose name compares equal, so of two devices with the
                // same name only the first is reached.
                if (device.Name.CompareTo(friendlyname) == 0)
                {
                    device.Mon.BindToObject(null, null, ref iid, out source);
                    break;
                }
            }

            // source stays null if nothing matched; displayPropertyPage then finds neither
            // interface and returns without showing anything.
            return (IBaseFilter)source;
        }

        void displayPropertyPage(IBaseFilter dev)
        {
            // Get the ISpecifyPropertyPages for the filter
            ISpecifyPropertyPages pProp = dev as ISpecifyPropertyPages;
            int hr = 0;

            // A filter without property pages falls back to the Video for Windows configuration
            // dialog when it offers one, and otherwise nothing happens.
            if (pProp == null)
            {
                IAMVfwCompressDialogs compressDialog = dev as IAMVfwCompressDialogs;
                if (compressDialog != null)
                {
                    hr = compressDialog.ShowDialog(VfwCompressDialogs.Config, IntPtr.Zero);
                    DsError.ThrowExceptionForHR(hr);
                }
                return;
            }

            // Get the name of the filter from the FilterInfo struct
            FilterInfo filterInfo;
            // The filter name from QueryFilterInfo becomes the dialog caption.
            hr = dev.QueryFilterInfo(out filterInfo);
            DsError.ThrowExceptionForHR(hr);

            // Get the propertypages from the property bag
            DsCAUUID caGUID;
            hr = pProp.GetPages(out caGUID);
            DsError.ThrowExceptionForHR(hr);

            // Create and display the OlePropertyFrame
            object oDevice = dev;

            // Shows a modal frame with no owner window for this one filter and the page CLSIDs
            // that GetPages returned.
            hr = OleCreatePropertyFrame(IntPtr.Zero, 0, 0, filterInfo.achName, 1, ref oDevice, caGUID.cElems, caGUID.pElems, 0, 0, IntPtr.Zero);
            DsError.ThrowExceptionForHR(hr);

            // Release COM objects
            Marshal.FreeCoTaskMem(caGUID.pElems);
            // GetPages allocates the CLSID array with the COM task allocator, so it is freed
            // above; the interface reference obtained by the cast is released here.
            Marshal.ReleaseComObject(pProp);

            if (filterInfo.pGraph != null)
            {
                // QueryFilterInfo hands back a counted reference to the filter graph when the
                // filter is in one, which must be released.
                Marshal.ReleaseComObject(filterInfo.pGraph);
            }
        }


        // Dispose
        public new void Dispose()
        {
            // Because this Dispose hides rather than overrides the base one, the buffer is freed
            // only when Dispose is called through a CapturePlus reference.
            base.Dispose();

            // メモリ開放
            if (m_ip != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(m_ip);
                m_ip = IntPtr.Zero;
            }
        }
    }
}
