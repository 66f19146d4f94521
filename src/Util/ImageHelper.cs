/*
 * Image utilities: a RenderScript Gaussian blur that returns a new bitmap, and a Palette-based
 * colour pick that prefers dark swatches and falls back to black.
 */
using Android.Content;
using Android.Graphics;
using Android.Renderscripts;
using AndroidX.Palette.Graphics;

namespace tvMate.Util
{
    public class ImageHelper
    {
        /// <summary>
        /// Scale 1 keeps the size, e.g. a 300x200 image is blurred at 300x200.
        /// </summary>
        private static float BITMAP_SCALE = 1f;
        private static float BLUR_RADIUS = 10f;

        public static Bitmap Blur(Context context, Bitmap image)
        {
            int width = (int)System.Math.Round(image.Width * BITMAP_SCALE);
            int height = (int)System.Math.Round(image.Height * BITMAP_SCALE);

            var inputBitmap = Bitmap.CreateScaledBitmap(image, width, height, false);
            // The output must be a mutable copy, because the blurred pixels are copied back into
            // it.
            var outputBitmap = inputBitmap.Copy(image.GetConfig(), true);

            RenderScript rs = RenderScript.Create(context);
            // U8_4 means four 8-bit channels per pixel, matching ARGB_8888 bitmaps.
            ScriptIntrinsicBlur theIntrinsic = ScriptIntrinsicBlur.Create(rs, Element.U8_4(rs));
            Allocation tmpIn = Allocation.CreateFromBitmap(rs, inputBitmap);
            Allocation tmpOut = Allocation.CreateFromBitmap(rs, outputBitmap);
            // The intrinsic accepts radii above 0 and up to 25.
            theIntrinsic.SetRadius(BLUR_RADIUS);
            theIntrinsic.SetInput(tmpIn);
            theIntrinsic.ForEach(tmpOut);
            tmpOut.CopyTo(outputBitmap);
            // Native RenderScript resources are released explicitly once the result has been
            // copied out.
            tmpIn.Destroy();
            tmpOut.Destroy();
            theIntrinsic.Destroy();
            rs.Destroy();

            return outputBitmap;
        }

        public static int GetDominantColor(Bitmap image)
        {
            var palette = Palette.From(image).Generate();
            var swatch =
                palette.DarkVibrantSwatch ??
                palette.DarkMutedSwatch ??
                palette.VibrantSwatch ??
                palette.LightVibrantSwatch ??
                palette.LightMutedSwatch;
            if (swatch == null)
            {
                return (int)Color.Black;
            }
            return swatch.Rgb;
        }
    }
}
