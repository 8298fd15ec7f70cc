/*
 * Holds one grayscale crop of a larger image as an untouched original and builds a separate
 * annotated copy of it for output. write(DateTime, ...) clones the original, calls write(string)
 * to add text bands below it, then sets EXIF tags through the addExif overloads, which write them
 * onto the original and, once it exists, the copy. save writes that copy as JPEG, so write must
 * run first. matching reads digits column by column from a scaled copy of the original and keeps
 * the per-column values and rates in fields that the getters expose, and matchingAsNumeric builds
 * its formatted result on top of it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using Size = System.Drawing.Size;

namespace DGStream
{
	class AreaBitmap
	{
		public const string ERROR_STR = "ERR:";
		private Bitmap areaData;
		/// <summary>
		/// Set only by the constructors; the write methods never draw on it, but addExif stores
		/// tags on it.
		/// </summary>
		private Bitmap areaDataOriginal;
		/// <summary>
		/// Set only by the constructor that takes a date and time; the other constructors leave it
		/// at DateTime's default value.
		/// </summary>
		private DateTime dateTime;
		private string result;
		private string resultRate;
		private string[] colResult;
		private double[] colRate;
		private bool isError;
		// EXIF情報保持用
		public const int EXIF_ID_MAKER = 271;
		public const int EXIF_ID_MODEL = 272;
		public const int EXIF_ID_DATETIME_ORIGINAL = 36867;
		public const int EXIF_ID_DATETIME_DIGITIZED = 36868;
		public const int EXIF_ID_USER_COMMENT = 37510;
		public const int EXIF_ID_SOFTWARE = 305;
		/// <summary>
		/// Used as the EXIF maker tag in write.
		/// </summary>
		public string maker = "Sample Works (Taro Example) DGStream Ver. " + Application.ProductVersion + " for Demo Group";
		
		/// <summary>
		/// エリアを指定して
		/// AreaBitmapを生成するコンストラクタ
		/// </summary>
		/// <params name="argArea">Bitmapエリア</params>
		public AreaBitmap(Bitmap argArea)
		{
			// The bitmap is stored as given, with no crop or grayscale step.
			this.areaDataOriginal = argArea;
		}

		/// <summary>
		/// Bitmap、切り出し座標、サイズ、日時
		/// を指定してAreaBitmapを生成するコンストラクタ
		/// </summary>
		/// <params name="argBitmap">Bitmap</params>
		/// <params name="argX">切り出しX座標</params>
		/// <params name="argY">切り出しY座標</params>
		/// <params name="argWidth">切り出し幅</params>
		/// <params name="argHeight">切り出し高さ</params>
		/// <params name="argDateTime">日時</params>
		public AreaBitmap(Bitmap argBitmap, int argX, int argY, int argWidth, int argHeight, DateTime argDateTime) :
		this(argBitmap, argX, argY, argWidth, argHeight)
		{
			dateTime = argDateTime;
		}

		/// <summary>
		/// Bitmap、切り出し座標、サイズを
		/// 指定してAreaBitmapを生成するコンストラクタ
		/// </summary>
		/// <params name="argBitmap">Bitmap</params>
		/// <params name="argX">切り出しX座標</params>
		/// <params name="argY">切り出しY座標</params>
		/// <params name="argWidth">切り出し幅</params>
		/// <params name="argHeight">切り出し高さ</params>
		public AreaBitmap(Bitmap argBitmap, int argX, int argY, int argWidth, int argHeight)
		{
			//Bitmap元画像から指定の四角形で切り出し、グレースケール化
			Bitmap wkArea = new Bitmap(argWidth, argHeight, argBitmap.PixelFormat);
			Graphics wkGra = Graphics.FromImage(wkArea);
			Rectangle wkRect = new Rectangle(argX, argY, argWidth, argHeight);
			// Copies the rectangle (argX, argY, argWidth, argHeight) of the source onto the new
			// bitmap at 0,0.
			wkGra.DrawImage(argBitmap, 0, 0, wkRect, GraphicsUnit.Pixel);
			wkGra.Dispose();
			areaDataOriginal = SnapShot.CapturePlus.toGrayScale(wkArea);
			// The color crop is released once the grayscale result has been produced.
			wkArea.Dispose();
		}

		/// <summary>
		/// 日時とメッセージを書き込む
		/// </summary>
		/// <params name="argDateTime">日時</params>
		/// <params name="argResult">結果文字列</params>
		/// <params name="argRelation">関連情報</params>
		/// <returns>areaData</returns>
		public Bitmap write(DateTime argDateTime, string argResult, string argRelation)
		{
			// Each call starts again from a clone of the original, so bands from an earlier call
			// are not carried over.
			areaData = (Bitmap)areaDataOriginal.Clone();
			if (!DGStreamIniFile.getInstance().getBoolean("IsNotPrintData") ||
				!DGStreamIniFile.getInstance().getBoolean("IsNotPrintRelationData"))
			{
				if (!DGStreamIniFile.getInstance().getBoolean("IsNotPrintData"))
				{
					this.write(argDateTime.ToString("MM/dd HH:mm:ss [" + argResult + "]"));
				}
				if (!DGStreamIniFile.getInstance().getBoolean("IsNotPrintRelationData"))
				{
					// Runs after the date line, so the related-information band ends up at the
					// very bottom.
					this.write(argRelation);
				}
			}
			// Exif情報付加
			addExif(EXIF_ID_MAKER, maker);
			addExif(EXIF_ID_MODEL,argRelation);
			addExif(EXIF_ID_DATETIME_ORIGINAL, argDateTime);
			addExif(EXIF_ID_DATETIME_DIGITIZED, argDateTime);
			addExif(EXIF_ID_SOFTWARE, argResult);
			return areaData;
		}
				
		/// <summary>
		/// areaData 右下から文字書き込み
		/// </summary>
		/// <params name="argString">書き込む文字列</params>
		public Bitmap write(String argString)
		{
			//フォント
			Graphics gra1 = Graphics.FromImage(areaData);
			
			Font font;
			int i = 2;
			for (; i < 100; i++)
			{
				font = new Font("ＭＳ　ゴシック", i);
				// Requires areaData to be non-null, which write(DateTime, ...) ensures. The loop
				// stops at the first font size whose text is wider than the image.
				if (gra1.MeasureString(argString, font).Width > area.Width)
				{
					break;
				}
				font.Dispose();
			}
			// Steps back to the largest size that still fits. For example, if size 13 measures 205
			// px on a 200 px image, size 12 is used. If even size 2 is too wide, size 1 is used;
			// if nothing overflows, size 99 is used.
			i--;
			font = new Font("ＭＳ　ゴシック", i);
			SizeF sizeF = gra1.MeasureString(argString, font);
			float fwidth  = sizeF.Width;
			int fheight = (int) sizeF.Height;
			gra1.Dispose();
			
			// Adds a band the height of the text below the image. A 200x50 image with text 16 px
			// high becomes 200x66.
			Bitmap bmp2  = new Bitmap(area.Width, area.Height + fheight, area.PixelFormat);
			Graphics gra2 = Graphics.FromImage(bmp2);
			gra2.Clear(Color.White);
			gra2.DrawImage(area, 0, 0);
			// Right-aligns the text inside the new white band.
			gra2.DrawString(argString, font, Brushes.Black, area.Width-fwidth, area.Height);
			gra2.Dispose();
			font.Dispose();
			// The band is added on a new bitmap, so the one it replaces is released.
			areaData.Dispose();
			areaData = bmp2;
			return areaData;
		}

		/// <summary>
		/// areaData 上書き
		/// </summary>
		/// <params name="argString">書き込む文字列</params>
		public Bitmap writeOverWrite(String argString)
		{
			//フォント
			Graphics gra1 = Graphics.FromImage(areaData);
			
			Font font;
			int i = 2;
			for (; i < 100; i++)
			{
				font = new Font("ＭＳ　ゴシック", i);
				// Uses the same search as write(string) but compares heights, and then draws in
				// red at the top-left corner of areaData itself instead of adding a band.
				if (gra1.MeasureString(argString, font).Height > area.Height)
				{
					break;
				}
				font.Dispose();
			}
			i--;
			font = new Font("ＭＳ　ゴシック", i);
			gra1.DrawString(argString, font, Brushes.Red, 0, 0);
			font.Dispose();
			gra1.Dispose();
			return areaData;
		}

		/// <summary>
		/// Exif情報を付加します。
		/// </summary>
		public void addExif(int argId, DateTime argDateTime)
		{
			// IDs other than the two date tags are ignored.
			if (argId == EXIF_ID_DATETIME_ORIGINAL || argId == EXIF_ID_DATETIME_DIGITIZED)
			{
				// Formats the value in the EXIF date form, for example 2020:01:31 09:05:00.
				addExif(argId, argDateTime.ToString("yyyy:MM:dd HH:mm:ss"));
			}
		}
		/// <summary>
		/// Exif情報を付加します。
		/// </summary>
		public void addExif(int argId, string argValue)
		{
			if (argId == EXIF_ID_MAKER || argId == EXIF_ID_MODEL || argId == EXIF_ID_SOFTWARE || argId == EXIF_ID_DATETIME_ORIGINAL || argId == EXIF_ID_DATETIME_DIGITIZED)
			{
				// Type 2 is EXIF ASCII.
				addExif(argId, (Int16)2, argValue);
			}
			else if (argId == EXIF_ID_USER_COMMENT)
			{
				// Type 7 is EXIF UNDEFINED; the user comment gets an 8-byte character-code header,
				// "ASCII" padded with three NULs. Any other ID is silently dropped.
				addExif(argId, (Int16)7, "ASCII" + new string('\0', 3) + argValue);
			}
		}

		/// <summary>
		/// Exif情報を付加します。
		/// </summary>
		/// <params name="argId">Exif情報Id</params>
		/// <params name="argType">Exif情報Type</params>
		/// <params name="argValue">Exif情報設定する値</params>
		public void addExif(int argId, Int16 argType, string argValue)
		{
			//リソースの取得
			System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();

			PropertyItem pi;
			// PropertyItem has no public constructor in System.Drawing, so one is taken from an
			// embedded image on every call. That resource must have at least one property item.
			using (Stream resource = asm.GetManifestResourceStream("DGStream.t6.jpg"))
			using (Bitmap img = new Bitmap(resource))
			{
				//プロパティアイテムの取得
				pi = img.PropertyItems[0];
			}
			  
			//プロパティIDを設定
			pi.Id = argId;
			//プロパティの型を設定
			pi.Type = argType;
			//プロパティの値を設定
			pi.Value = System.Text.Encoding.GetEncoding("shift_jis").GetBytes(argValue + "\0");
			pi.Len = pi.Value.Length;
			//プロパティを設定
			areaDataOriginal.SetPropertyItem(pi);
			if (areaData != null)
			{
				areaData.SetPropertyItem(pi);
			}
		}
		
		#region 保存および取得
		/// <summary>
		/// Bitmapイメージを保存する
		/// </summary>
		/// <params name="argFilePath">保存ファイルパス</params>
		public void save(String argFilePath)
		{
			// FileMode.Create overwrites any existing file. areaData must already exist, so write
			// must have been called.
			FileStream wkFs = new FileStream(argFilePath, FileMode.Create, FileAccess.ReadWrite);
			areaData.Save(wkFs, System.Drawing.Imaging.ImageFormat.Jpeg);
			wkFs.Close();
		}

		/// <summary>
		/// マッチングをおこなう
		/// </summary>
		/// <params name="argInstrument">計器データ</params>
		/// <returns>マッチング結果</returns>
		public string matching(Instrument argInstrument)
		{
			Bitmap skipBmp;
			int int_MatchingSkipPercent = DGStreamIniFile.getInstance().getInt("MatchingSkipPercent");

			if (int_MatchingSkipPercent == 100)
			{
				skipBmp = new Bitmap(originalArea);
			}
			else
			{
				// Scales both sides by the percentage with integer division; at 50%, a 300x80
				// original becomes 150x40.
				skipBmp = new Bitmap(originalArea, originalArea.Width * int_MatchingSkipPercent / 100, (originalArea.Height * int_MatchingSkipPercent) / 100);
			}
			MatchingArea matching = new MatchingArea(skipBmp);
			// The scaled copy is released as soon as MatchingArea has been constructed.
			skipBmp.Dispose();
			colResult = new string[argInstrument.DigitNo];
			colRate = new double[argInstrument.DigitNo];
			result = "";
			resultRate = "";
			for (int i = 0; i < argInstrument.DigitNo; i++)
			{
				// Column i starts at Width*i/DigitNo minus the margin, never below zero, and gets
				// the margin on both sides except the outer edges. With Width 150, DigitNo 5 and
				// margin 4, column 0 is 0 to 34, column 2 is 56 to 94 and column 4 is 116 to 150.
				string tmp = matching.matching(argInstrument.Target, argInstrument.HeightMarginPercent, matching.Width * i / argInstrument.DigitNo - argInstrument.WidthMarginPixels < 0 ? 0 : matching.Width * i / argInstrument.DigitNo - argInstrument.WidthMarginPixels, matching.Width / argInstrument.DigitNo + (i == 0 ? 0 : argInstrument.WidthMarginPixels) + (i == (argInstrument.DigitNo-1) ? 0 : argInstrument.WidthMarginPixels), argInstrument.Threshold);
				colResult[i] = "" + matching.ResultValue;
				colRate[i] = matching.ResultRate;
				// Produces entries such as "3(0.912) ", one per column.
				resultRate += matching.ResultValue + "(" + Math.Round(matching.ResultRate, 3).ToString("0.000") + ") ";
				result += tmp;
			}
			return result;
		}

		/// <summary>
		/// マッチングをおこない
		/// 数値のみで整形されたものを返す
		/// </summary>
		/// <params name="argInstrument">計器データ</params>
		/// <returns>整形されたマッチング結果</returns>
		public string matchingAsNumeric(Instrument argInstrument)
		{
			result = matching(argInstrument);
			isError = false;
			for (int i = 0; i < argInstrument.PermitSpaceDigitNo; i++)
			{
				// If any of the last PermitSpaceDigitNo characters is a space, the result is
				// marked as an error. The result must be at least that long, or Substring throws.
				if (result.Substring(result.Length - 1 - i, 1).Equals(" "))
				{
					result = ERROR_STR + result;
					isError = true;
					break;
				}
			}
			if (!isError)
			{
				// Inserts the point before the last FractionDigitNo characters, so "01234" with 2
				// becomes "012.34". With 0, the point is added at the end.
				result = result.Substring(0, result.Length - argInstrument.FractionDigitNo) + "." + result.Substring(result.Length - argInstrument.FractionDigitNo);
			}
			return result;
		}
		#endregion
		
		#region Getter/Setter
		/// <summary>
		/// areaDataを取得する
		/// </summary>
		public Bitmap area
		{
			// Null until write(DateTime, ...) has run.
			get{ return areaData;}
		}

		/// <summary>
		/// areaDataOriginalを取得する
		/// </summary>
		public Bitmap originalArea
		{
			get{ return areaDataOriginal;}
		}

		/// <summary>
		/// dataTimeを取得する
		/// </summary>
		public DateTime createDateTime
		{
			get{ return dateTime;}
		}

		/// <summary>
		/// マッチング結果取得
		/// </summary>
		public string Result
		{
			get { return result; }
		}

		/// <summary>
		/// マッチング結果詳細取得
		/// </summary>
		public string ResultRate
		{
			get { return resultRate; }
		}

		/// <summary>
		/// マッチング結果配列
		/// </summary>
		public string[] ColResult
		{
			// Returns the same array that matching fills, not a copy; it is null before the first
			// call.
			get { return colResult; }
		}

		/// <summary>
		/// マッチング結果詳細配列
		/// </summary>
		public double[] ColRate
		{
			get { return colRate; }
		}

		/// <summary>
		/// マッチング結果エラー
		/// </summary>
		public bool IsError
		{
			get { return isError; }
		}
		#endregion
	}
}
