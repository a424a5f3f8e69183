using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

public class gif_encoder
{
    /// <summary>
    /// Imported by ordinal rather than by name; Unicode marshals location as a UTF-16 string.
    /// </summary>
    [DllImport("libgif.dll", EntryPoint = "#1", CharSet = CharSet.Unicode)]
    private static extern IntPtr initial(string location, Int32 width, Int32 height, Int32 max_color, Int32 back_color);

    [DllImport("libgif.dll", EntryPoint = "#2")]
    private static extern void accomplish(IntPtr gif);

    [DllImport("libgif.dll", EntryPoint = "#3")]
    private static extern void append_frame(IntPtr pixels, Int32 delay, IntPtr gif);

    /// <summary>
    /// Native handle from initial, passed to every later call.
    /// </summary>
    private IntPtr encoder;

    public gif_encoder(string location, Int32 width, Int32 height, Int32 max_color, Color back_color)
    {
        // The background color is sent packed as one 32-bit ARGB integer.
        encoder = gif_encoder.initial(location, width, height, max_color, back_color.ToArgb());
    }

    public void accomplish()
    {
        gif_encoder.accomplish(encoder);
    }

    public void append_frame(Bitmap image, Int32 delay)
    {
        // Locks the whole bitmap as 32bpp ARGB, so Scan0 points at pixels in that layout, whatever
        // the image's own format.
        BitmapData picture = image.LockBits(new Rectangle(Point.Empty, image.Size), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
        gif_encoder.append_frame(picture.Scan0, delay, encoder);
        // Scan0 is only valid while locked, so unlocking must follow the native call.
        image.UnlockBits(picture);
    }
}
