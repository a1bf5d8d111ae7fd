/*
 * Loads an image file as a frozen bitmap, decoding it down to maxWidth only when its first frame
 * is wider.
 */
using System.IO;
using System.Windows.Media.Imaging;

namespace ClipBridge.Windows.Views;

internal static class PreviewImages
{
    public static BitmapSource Load(string path, int maxWidth)
    {
        int pixelWidth;
        using (var probe = File.OpenRead(path))
        {
            pixelWidth = BitmapDecoder.Create(
                probe,
                BitmapCreateOptions.DelayCreation | BitmapCreateOptions.IgnoreColorProfile,
                BitmapCacheOption.None).Frames[0].PixelWidth;
        }
        using var stream = File.OpenRead(path);
        var image = new BitmapImage();
        image.BeginInit();
        // OnLoad reads the whole stream during EndInit, so the bitmap outlives the stream's
        // disposal.
        image.CacheOption = BitmapCacheOption.OnLoad;
        image.StreamSource = stream;
        // A 3000-pixel-wide image with maxWidth 800 decodes at 800; narrower images keep their own
        // width.
        if (pixelWidth > maxWidth)
        {
            image.DecodePixelWidth = maxWidth;
        }
        image.EndInit();
        image.Freeze();
        return image;
    }
}
