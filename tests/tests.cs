/*
 * Runs self-checks on program and the settings helpers, counting passes and failures, and uses the
 * failure count as the exit code. Two 4x3 solid PNGs are written to bin first.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

internal class tests : momiji_settings_base {
    static int passed, failed;

    /// <summary>
    /// An exception thrown by a test is printed and counted as a failure.
    /// </summary>
    static void check(string name, Func<bool> test) {
        bool ok = false;
        try { ok = test(); } catch (Exception e) { Console.WriteLine(e); }
        if (ok) passed++; else { failed++; Console.WriteLine("FAILED " + name); }
    }

    internal static int Main() {
        string gif = "bin/絵.gif";
        Color[] colors = { Color.Red, Color.Blue };
        foreach (Color color in colors) {
            Bitmap image = new Bitmap(4, 3);
            Graphics.FromImage(image).Clear(color);
            image.Save("bin/" + color.Name + ".png", ImageFormat.Png);
        }
        File.Delete(gif);
        check("two frames read back in order", () => {
            bool ok = 0 == program.Main(new[] { "delay=200", "max_color=16", gif, "bin/Red.png", "bin/Blue.png" });
            Bitmap image = new Bitmap(gif);
            ok &= 2 == image.GetFrameCount(FrameDimension.Time);
            for (int i = 0; i < 2; i++) {
                image.SelectActiveFrame(FrameDimension.Time, i);
                // Only the top two bits of red, green and blue must match, and alpha is ignored,
                // so colour shifts from the 16-colour limit still pass.
                ok &= 0 == ((image.GetPixel(3, 2).ToArgb() ^ colors[i].ToArgb()) & 0xC0C0C0);
            }
            return ok;
        });
        File.Delete(gif);
        // The GIF was just deleted, so an unknown language must return 1 before any output file is
        // created.
        check("unlisted language", () => 1 == program.Main(new[] { "language=fr-fr", gif, "bin/Red.png" }) && !File.Exists(gif));
        // Expects names to match ignoring case and spaces, the value to come back as the default's
        // type, and the default for a missing name, null arguments or a value with a second "=".
        check("search_property rules", () => Equals(5, search_property(new[] { "x", " Delay = 5" }, "DELAY", 1))
            && Equals(1, search_property(new[] { "a=1" }, "b", 1)) && Equals(1, search_property(null, "b", 1))
            && Equals(1, search_property(new[] { "b=2=3" }, "b", 1)));
        check("language rules", () => 1 == index_of_language("JA-JP") && -1 == index_of_language("fr-fr")
            && "zh-cn" == name_of_language(2) && "日本語 (日本)" == native_name_of_languages[1]);
        Console.WriteLine(passed + " passed, " + failed + " failed");
        return failed;
    }
}
