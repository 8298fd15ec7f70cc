/*
 * Loads one instrument's reading settings from its own ini file and builds ten gray-scale digit
 * templates from the pictures in the folder named after it, then exposes both through read-only
 * properties. Every value is fixed in the constructor. A missing picture or a threshold that does
 * not parse makes the constructor throw, so an Instrument is either complete or not created.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DGStream
{
    /// <summary>
    /// 計器データクラス。計器名のフォルダにある設定と数字画像を持つ。
    /// </summary>
    class Instrument
    {
        private int digitNo;
        private int permitSpaceDigitNo;
        private int fractionDigitNo;
        private int heightMarginPercent;
        private int widthMarginPixels;
        private double threshold;
        /// <summary>
        /// Indexed by digit value: target[i] is the template for digit i and carries i.ToString()
        /// as its label, so index and label always agree.
        /// </summary>
        private MatchingTarget[] target;

        /// <summary>
        /// 計器名を指定して設定と数字画像を読み込むコンストラクタ。
        /// </summary>
        /// <param name="argInstName">計器名。</param>
        public Instrument(String argInstName)
        {
            InstrumentIniFile ini = new InstrumentIniFile(argInstName);
            digitNo = ini.getInt(InstrumentIniFile.DIGIT_NO);
            permitSpaceDigitNo = ini.getInt(InstrumentIniFile.PERMIT_SPACE_DIGIT_NO);
            fractionDigitNo = ini.getInt(InstrumentIniFile.FRACTION_DIGIT_NO);
            heightMarginPercent = ini.getInt(InstrumentIniFile.HEIGHT_MARGIN_PERCENT);
            widthMarginPixels = ini.getInt(InstrumentIniFile.WIDTH_MARGIN_PIXELS);
            // double.Parse uses the current culture, so the stored threshold text must use that
            // culture's decimal separator.
            threshold = double.Parse(ini.getString(InstrumentIniFile.THRESHOLD));

            // 数字0～9の画像 "<数字><DigitPicturePostfix>" をグレースケール化してマッチング対象にする
            String folder = Path.Combine(Application.StartupPath, argInstName);
            String postfix = ini.getString(InstrumentIniFile.DIGIT_PICTURE_POSTFIX);
            target = new MatchingTarget[10];
            for (int i = 0; i < target.Length; i++)
            {
                // The file name is the digit followed by the postfix, e.g. i = 3 with postfix
                // ".bmp" gives "3.bmp". The source bitmap is disposed right after conversion, so
                // only what toGrayScale returns is kept.
                using (Bitmap bmp = new Bitmap(Path.Combine(folder, i + postfix)))
                {
                    target[i] = new MatchingTarget(SnapShot.CapturePlus.toGrayScale(bmp), i.ToString());
                }
            }
        }

        public int DigitNo
        {
            get { return digitNo; }
        }

        public int PermitSpaceDigitNo
        {
            get { return permitSpaceDigitNo; }
        }

        public int FractionDigitNo
        {
            get { return fractionDigitNo; }
        }

        public int HeightMarginPercent
        {
            get { return heightMarginPercent; }
        }

        public int WidthMarginPixels
        {
            get { return widthMarginPixels; }
        }

        public double Threshold
        {
            get { return threshold; }
        }

        public MatchingTarget[] Target
        {
            get { return target; }
        }
    }
}
