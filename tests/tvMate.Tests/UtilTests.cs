/*
 * Checks the utility extensions: HTML wrapping, blurring and dominant colour on the stub's
 * in-memory bitmaps, and the Java cast and class name.
 */
using System.Linq;
using Android.Graphics;
using tvMate.Model;
using tvMate.Util;
using Xunit;

namespace tvMate.Tests
{
	public class UtilTests
	{
		private const int Black = unchecked((int)0xFF000000);

		private class Holder : Java.Lang.Object
		{
			public object Instance { get; set; }
		}

		private static Bitmap Bitmap(int width, params int[] pixels)
		{
			return Android.Graphics.Bitmap.CreateBitmap(pixels, width, pixels.Length / width, Android.Graphics.Bitmap.Config.Argb8888);
		}

		[Fact]
		public void HtmlPagesHoldTheBody()
		{
			Assert.Contains("<body>\r\n<p>Hi</p>\r\n</body>", "<p>Hi</p>".ToHtmlBody());
			Assert.Contains("\" />\r\n<p>Oops</p>\r\n</body>", "<p>Oops</p>".ToHtmlErrorBody());
		}

		[Fact]
		public void BlurSpreadsAWhitePixelToItsNeighbours()
		{
			var pixels = Enumerable.Repeat(Black, 16).ToArray();
			// -1 is white with full alpha, and the blur must leave the pixels at and next to it
			// strictly between black and white.
			pixels[0] = -1;
			var blurred = ImageHelper.Blur(null, Bitmap(4, pixels));
			Assert.InRange(blurred.GetPixel(0, 0), Black + 1, -2);
			Assert.InRange(blurred.GetPixel(1, 1), Black + 1, -2);
		}

		[Fact]
		public void DominantColorIsTheDarkVibrantOneElseBlack()
		{
			int lightMuted = unchecked((int)0xFFE0D8D8), vibrant = unchecked((int)0xFFFF0000), darkVibrant = unchecked((int)0xFF800000);
			// Of the six pixels, the light muted colour is the most common, yet the dark vibrant
			// one must win. The all-grey image, which has no dark swatch in the stub's palette,
			// must give black.
			Assert.Equal(darkVibrant, ImageHelper.GetDominantColor(Bitmap(3, lightMuted, lightMuted, lightMuted, vibrant, vibrant, darkVibrant)));
			Assert.Equal(Black, ImageHelper.GetDominantColor(Bitmap(2, unchecked((int)0xFF808080), unchecked((int)0xFF808080))));
		}

		[Fact]
		public void CastGivesTheInstanceAndJavaNameTheJavaClass()
		{
			Assert.Equal("show", new Holder { Instance = "show" }.Cast<string>());
			Assert.Null(new Java.Lang.Object().Cast<string>());
			Assert.Equal("tvmate.model.Show", typeof(Show).JavaName());
		}
	}
}
