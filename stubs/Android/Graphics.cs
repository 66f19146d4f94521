// Stand-in for Android's Graphics and Renderscripts and AndroidX's Palette on this machine, which has no Android:
// bitmaps are ARGB pixels in memory, the blur and the palette are worked out on them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;

namespace Android.Graphics
{
	public class Bitmap : Java.Lang.Object
	{
		internal readonly int[] Pixels;
		private readonly Config _config;

		private Bitmap(int[] pixels, int width, int height, Config config)
		{
			Pixels = pixels;
			Width = width;
			Height = height;
			_config = config;
		}

		public int Width { get; }

		public int Height { get; }

		public static Bitmap CreateBitmap(int[] colors, int width, int height, Config config)
		{
			return new Bitmap((int[])colors.Clone(), width, height, config);
		}

		public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
		{
			// filter is ignored in this stub, which always samples the nearest source pixel, while
			// Android blends neighbouring pixels when filter is true.
			var pixels = new int[dstWidth * dstHeight];
			for (var i = 0; i < pixels.Length; i++)
			{
				pixels[i] = src.GetPixel(i % dstWidth * src.Width / dstWidth, i / dstWidth * src.Height / dstHeight);
			}
			return new Bitmap(pixels, dstWidth, dstHeight, src._config);
		}

		public Bitmap Copy(Config config, bool isMutable)
		{
			// isMutable is ignored here, while Android's copy can be changed only when it is true.
			return CreateBitmap(Pixels, Width, Height, config);
		}

		public Config GetConfig()
		{
			return _config;
		}

		public int GetPixel(int x, int y)
		{
			return Pixels[y * Width + x];
		}

		public sealed class Config : Java.Lang.Object
		{
			public static readonly Config Argb8888 = new Config();
		}
	}

	public struct Color
	{
		private readonly int _argb;

		private Color(int argb)
		{
			_argb = argb;
		}

		public static Color Black => new Color(unchecked((int)0xFF000000));

		public static explicit operator int(Color color)
		{
			return color._argb;
		}
	}
}

namespace Android.Renderscripts
{
	public class RenderScript : Java.Lang.Object
	{
		public static RenderScript Create(Context context)
		{
			return new RenderScript();
		}

		public void Destroy()
		{
		}
	}

	public class Element : Java.Lang.Object
	{
		public static Element U8_4(RenderScript rs)
		{
			return new Element();
		}
	}

	public class Allocation : Java.Lang.Object
	{
		internal Bitmap Bitmap;

		public static Allocation CreateFromBitmap(RenderScript rs, Bitmap bitmap)
		{
			return new Allocation { Bitmap = bitmap.Copy(bitmap.GetConfig(), true) };
		}

		public void CopyTo(Bitmap bitmap)
		{
			Bitmap.Pixels.CopyTo(bitmap.Pixels, 0);
		}

		public void Destroy()
		{
			Bitmap = null;
		}
	}

	public class ScriptIntrinsicBlur : Java.Lang.Object
	{
		private int _radius;
		private Allocation _input;

		public static ScriptIntrinsicBlur Create(RenderScript rs, Element e)
		{
			return new ScriptIntrinsicBlur();
		}

		public void SetRadius(float radius)
		{
			// Android throws unless the radius is above 0 and at most 25, while this stub takes
			// any value and drops its fraction.
			_radius = (int)radius;
		}

		public void SetInput(Allocation input)
		{
			_input = input;
		}

		public void Destroy()
		{
			_input = null;
		}

		// Each output pixel is the mean of each channel over the square of the radius around it, clamped at the edges.
		public void ForEach(Allocation output)
		{
			var source = _input.Bitmap;
			var count = (2 * _radius + 1) * (2 * _radius + 1);
			for (var i = 0; i < source.Pixels.Length; i++)
			{
				var sums = new long[4];
				for (var dy = -_radius; dy <= _radius; dy++)
				{
					for (var dx = -_radius; dx <= _radius; dx++)
					{
						var pixel = source.GetPixel(Math.Clamp(i % source.Width + dx, 0, source.Width - 1), Math.Clamp(i / source.Width + dy, 0, source.Height - 1));
						for (var channel = 0; channel < 4; channel++)
						{
							sums[channel] += (pixel >> (8 * channel)) & 0xFF;
						}
					}
				}
				output.Bitmap.Pixels[i] = Enumerable.Range(0, 4).Aggregate(0, (argb, channel) => argb | (int)(sums[channel] / count) << (8 * channel));
			}
		}
	}
}

namespace AndroidX.Palette.Graphics
{
	public class Palette : Java.Lang.Object
	{
		private readonly List<int> _colorsByCount;

		private Palette(List<int> colorsByCount)
		{
			_colorsByCount = colorsByCount;
		}

		public static Builder From(Bitmap bitmap)
		{
			return new Builder(bitmap);
		}

		public Swatch DarkVibrantSwatch => Find(lightness => lightness < 0.45, true);

		public Swatch DarkMutedSwatch => Find(lightness => lightness < 0.45, false);

		public Swatch VibrantSwatch => Find(lightness => lightness >= 0.45 && lightness <= 0.55, true);

		public Swatch LightVibrantSwatch => Find(lightness => lightness > 0.55, true);

		public Swatch LightMutedSwatch => Find(lightness => lightness > 0.55, false);

		// The most common colour of the given HSL lightness that is vibrant (saturation 0.35 or more) or muted.
		private Swatch Find(Func<double, bool> fitsLightness, bool vibrant)
		{
			foreach (var rgb in _colorsByCount)
			{
				var channels = new[] { (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF };
				double max = channels.Max() / 255.0, min = channels.Min() / 255.0;
				var lightness = (max + min) / 2;
				var saturation = max == min ? 0 : (max - min) / (1 - Math.Abs(2 * lightness - 1));
				if (fitsLightness(lightness) && saturation >= 0.35 == vibrant)
				{
					return new Swatch(rgb);
				}
			}
			return null;
		}

		public class Builder
		{
			private readonly Bitmap _bitmap;

			internal Builder(Bitmap bitmap)
			{
				_bitmap = bitmap;
			}

			public Palette Generate()
			{
				return new Palette(_bitmap.Pixels.GroupBy(p => p).OrderByDescending(g => g.Count()).Select(g => g.Key).ToList());
			}
		}

		public class Swatch : Java.Lang.Object
		{
			internal Swatch(int rgb)
			{
				Rgb = rgb;
			}

			public int Rgb { get; }
		}
	}
}
