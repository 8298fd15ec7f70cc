/*
 * Finds which template image a region most resembles by normalized cross-correlation. MatchingData
 * holds a grid of red-channel values with their mean removed, plus its Euclidean norm, so matching
 * two grids of the same size gives a correlation between -1 and 1. MatchingTarget is a template
 * that keeps one rescaled MatchingData per requested size. MatchingArea slides templates of
 * shrinking height across a strip of its own pixels, caching every clipped window.
 * MatchingArea.matching returns the best template's value when its score beats the threshold, and
 * MatchingResult carries scores and rectangles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;

namespace DGStream
{
    // マッチングデータクラス
    public class MatchingData
    {
        // メンバ変数の定義
        double[,] pixels;
        double average;
        double norm;

        // privateなコンストラクタで外からのnewを防ぐ
        private MatchingData()
        {
        }

        // コンストラクタ
        public MatchingData( Bitmap argBitmap )
        {
            // The array is indexed [x, y], so its first dimension is the width.
            pixels = new double[argBitmap.Width, argBitmap.Height];

            // 初期化
            for( int y = 0; y < this.Height; y++ )
            {
                for( int x = 0; x < this.Width; x++ )
                {
                    // Only the red channel is kept, so colour images are compared by red alone.
                    pixels[x, y] = argBitmap.GetPixel( x, y ).R;
                }
            }

            // After calc the stored pixels are mean-centered, no longer the raw values.
            calc();
        }

        // コンストラクタ
        public MatchingData( double[,] argPixels, int argX, int argY, int argWidth, int argHeight )
        {
            pixels = new double[argWidth, argHeight];

            // 初期化
            for( int y = argY; y < argY + argHeight; y++ )
            {
                for( int x = argX; x < argX + argWidth; x++ )
                {
                    // Copies the argWidth by argHeight window whose top-left is (argX, argY); the
                    // window must lie inside argPixels or the copy throws.
                    pixels[x - argX, y - argY] = argPixels[x, y];
                }
            }

            calc();
        }

        // 明暗逆転したデータクラスの取得
        public MatchingData getReverse( )
        {

            // The private constructor skips calc, so pixels are filled and calc is run by hand
            // below.
            MatchingData result = new MatchingData();

            result.pixels = new double[this.Width, this.Height];

            for( int y = 0; y < this.Height; y++ )
            {
                for( int x = 0; x < this.Width; x++ )
                {
                    // The stored pixels are already centered (c), so each value becomes 2*average
                    // - c; with average 20 and centered values -10 and 10, this gives 50 and 30,
                    // and calc then centers them to 10 and -10, the exact negation.
                    result.pixels[x, y] = this.average + ( this.Pixels[x, y] - this.average ) * -1;
                }
            }

            // Since the centered result is the negation, its matching against any data equals
            // minus the original's.
            result.calc();

            return result;
        }

        // 算出
        private void calc()
        {
            this.average = 0;

            // 平均値を求める
            for( int y = 0; y < this.Height; y++ )
            {
                for( int x = 0; x < this.Width; x++ )
                {
                    this.average = this.average + pixels[x, y];
                }
            }

            // Width * Height is an int product; the double sum divided by it gives the mean.
            this.average = this.average / ( this.Width * this.Height );

            this.norm =0;

            // 正規化及び、magを算出
            for( int y = 0; y < this.Height; y++ )
            {
                for( int x = 0; x < this.Width; x++ )
                {
                    // Pixels 10 and 30 have mean 20, become -10 and 10, and give a norm of
                    // sqrt(100 + 100) ≈ 14.14.
                    pixels[x, y] = pixels[x, y] - this.average;
                    this.norm = norm + pixels[x, y] * pixels[x, y];
                }
            }
            this.norm = Math.Sqrt( this.norm );
        }

        public double matching(MatchingData target)
        {
            
            // Walks this grid's size, so target must be at least as wide and tall; MatchingArea
            // always passes grids of equal size.
            double result = 0;

            for( int y = 0; y < this.Height; y++ )
            {
                for( int x = 0; x < this.Width; x++ )
                {
                    result = result + pixels[x, y] * target.Pixels[x, y];
                }
            }
            
            // A flat grid has norm 0, and the double division then yields NaN or infinity rather
            // than an exception.
            result = result / ( this.Norm * target.Norm );

            return result;
        }

        // プロパティ
        public int Width
        {
            get
            {
                return pixels.GetLength( 0 );
            }
        }

        public int Height
        {
            get
            {
                return this.pixels.GetLength( 1 );
            }
        }

        public double[,] Pixels
        {
            get
            {
                // Returns the live centered array, not a copy, so writing to it changes later
                // matching scores.
                return this.pixels;
            }
        }

        public double Norm
        {
            get
            {
                return this.norm;
            }
        }
    }

    // マッチングターゲットクラス
    public class MatchingTarget
    {

        Bitmap orgBitmap;
        Hashtable mDataHashtable;
        String value;

        public MatchingTarget(Bitmap argBitmap , String argValue)
        {
            this.orgBitmap = argBitmap;
            this.value = argValue;
            mDataHashtable = new System.Collections.Hashtable();
        }

        public MatchingData getMatchingData(int argWidth, int argHeight)
        {
            // A template of 20 by 30 requested at 26 by 40 is cached under "26:40".
            String key = argWidth.ToString() + ":" + argHeight.ToString();

            MatchingData mData = (MatchingData)mDataHashtable[key];   
            if( mData == null )
            {
                // Resizes the original bitmap to the requested size; the resized copy is disposed
                // once its pixels are read.
                Bitmap newBitmap = new Bitmap( this.orgBitmap, argWidth, argHeight);
                mData = new MatchingData( newBitmap );
                newBitmap.Dispose();
                mDataHashtable.Add(key, mData);
            }

            return mData;
        }

        // プロパティ
        public int Width {
            get
            {
                return orgBitmap.Width;
            }
        }

        public int Height
        {
            get
            {
                return orgBitmap.Height;
            }
        }

        public String Value
        {
            get
            {
                return this.value;
            }
        }

        public Bitmap Bitmap {
            get
            {
                return orgBitmap;
            }
        }

    }

    // マッチング領域クラス
    public class MatchingArea
    {
        double resultRate;
        int resultValue;
        private double[,] pixels;
        Hashtable mDataHashtable;

        // コンストラクタ
        public MatchingArea( Bitmap argBitmap )
        {
            mDataHashtable = new System.Collections.Hashtable();
            pixels = new double[argBitmap.Width, argBitmap.Height];

            // 初期化
            for( int y = 0; y < this.Height; y++ )
            {
                for( int x = 0; x < this.Width; x++ )
                {
                    // Raw red values are kept here, not centered; each clipped window is centered
                    // by its own MatchingData.
                    pixels[x, y] = argBitmap.GetPixel( x, y ).R;
                }
            }
        }

        // プロパティ
        public int Width {
            get
            {
                return pixels.GetLength( 0 );
            }
        }

        public int Height {
            get
            {
                return this.pixels.GetLength( 1 );
            }
        }

        // マッチングデータの切り出し
        private MatchingData clip( int argX, int argY, int argWidth, int argHeight )
        {

            // Key "4_0_26_40" means x 4, y 0, width 26, height 40; every window tried is kept in
            // the table for the life of this area.
            String key = argX.ToString() + "_" + argY.ToString() + "_" + argWidth.ToString() + "_" + argHeight.ToString();

            MatchingData mData = (MatchingData)mDataHashtable[key];   
            if( mData == null )
            {
                mData = new MatchingData( this.pixels, argX, argY, argWidth, argHeight );
                mDataHashtable.Add(key, mData);
            }

            return mData;
        }

        // 指定の領域で最大の一致率を持つ結果を取得
        public MatchingResult getMaxRateResult( MatchingTarget target, int minSizePercent, int argX, int argWidth )
        {
            // The best result starts at rate 0, so only positive correlations are kept; if none
            // exists, the result keeps rate 0 and zero position and size.
            MatchingResult result = new MatchingResult();

            // 高さで繰り返し 最大から1ピクセルずつ minSizePercent% まで縮める
            for( int height = this.Height; height >= this.Height * minSizePercent / 100; height-- )
            {

                // Template heights run from the full area height down to Height * minSizePercent /
                // 100 in integer steps; an area 40 high at 50% tries 40 down to 20, and a 20 by 30
                // template at height 40 is scaled to width 20 * 40 / 30 = 26.
                MatchingData targetData = target.getMatchingData( target.Width * height / target.Height, height );

                // Windows are tried only at every second pixel, both down and across, which
                // quarters the positions checked.
                for( int y = 0; y <= this.Height - height; y = y + 2 )
                {
                    // x stays inside the strip from argX to argX + argWidth; a scaled template
                    // wider than argWidth is skipped for that height.
                    for( int x = 0; x <= argWidth - targetData.Width; x = x + 2 )
                    {
                        MatchingData moveData = this.clip(argX + x, y, targetData.Width, targetData.Height);

                        double match = moveData.matching(targetData);

                        // Strictly greater keeps the first window found on a tie, and a NaN score
                        // never replaces the best.
                        if( match > result.rate )
                        {
                            result.rate = match;
                            result.x = argX + x;
                            result.y = y;
                            result.width = targetData.Width;
                            result.height = targetData.Height;
                        }
                    }
                }
            }


            return result;
        }

        // マッチング
        public String matching( MatchingTarget[] target, int minSizePercent, int argX, int argWidth, double threshold )
        {
            MatchingResult result = new MatchingResult();
            // -1 is left in ResultValue when no template scores above 0.
            int targetNo = -1;

            for( int i = 0; i < target.Length; i++ )
            {
                MatchingResult wResult = getMaxRateResult( target[i], minSizePercent, argX, argWidth );
                // Each template's best window is compared; the highest rate wins and its index is
                // recorded.
                if( wResult.rate > result.rate )
                {
                    result = wResult;
                    targetNo = i;
                }
            }

            resultRate = result.rate;
            resultValue = targetNo;

            // The rate must be strictly above threshold; ResultRate and ResultValue are set either
            // way, so callers can see how close a rejected match was.
            if( result.rate > threshold )
            {
                return target[targetNo].Value;
            }

            // A single space, not an empty string, is returned when no template scores above
            // threshold.
            return " ";
        }

        // プロパティ
        public double ResultRate {
            get
            {
                return resultRate;
            }
        }

        public int ResultValue
        {
            get
            {
                return this.resultValue;
            }
        }
    }

    // マッチング結果クラス
    public class MatchingResult : IComparer
    {
        /// <summary>
        /// rate is the correlation score; x, y, width and height give the winning window in the
        /// area's pixels.
        /// </summary>
        public double rate;
        public int x;
        public int y;
        public int width;
        public int height;

        public MatchingResult()
        {
            rate = 0;
            x = 0;
            y = 0;
            width = 0;
            height = 0;
        }

        public MatchingResult(double argRate, int argX, int argY, int argWidth, int argHeight)
        {
            rate = argRate;
            x = argX;
            y = argY;
            width = argWidth;
            height = argHeight;
        }

        Int32 IComparer.Compare( Object x, Object y )
        {

            double rate1 = ((MatchingResult)x).rate;
            double rate2 = ((MatchingResult)y).rate;
            if (rate1 > rate2)
            {
                // A higher rate sorts first, so sorting a list with this comparer puts the best
                // result at index 0.
                return -1;
            }
            else if( rate1.Equals( rate2 ) )
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
    }
}
