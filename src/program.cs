/*
 * Builds an animated GIF from the command line: arguments containing "=" are name=value settings,
 * and the rest are the output path followed by frame images. Every frame is scaled to the first
 * image's size and given the same delay, and accomplish finishes the file.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;

internal class program : momiji_settings_base {
    internal static int Main(string[] args) {
        int index = index_of_language((string)search_property(args, "language", "en-us"));
        string[] files = Array.FindAll(args, arg => !arg.Contains("="));
        string[] names = native_name_of_languages;
        // Returns 1 and lists the languages when the language is unknown or there is no output
        // path plus at least one image.
        if (-1 == index || files.Length < 2) {
            Console.WriteLine("usage: program.exe [name=value ...] out.gif image ...");
            for (int i = 0; i < names.Length; i++) {
                Console.WriteLine(name_of_language(i) + " " + names[i]);
            }
            return 1;
        }
        Thread.CurrentThread.CurrentUICulture = new CultureInfo(name_of_language(index));
        int delay = (int)search_property(args, "delay", 100);
        // files[0] is the output path, so files[1] is the first frame and sets the size for all
        // frames.
        Size size = Image.FromFile(files[1]).Size;
        gif_encoder encoder = new gif_encoder(files[0], size.Width, size.Height, (int)search_property(args, "max_color", 256),
            Color.FromName((string)search_property(args, "back_color", "white")));
        for (int i = 1; i < files.Length; i++) {
            encoder.append_frame(new Bitmap(Image.FromFile(files[i]), size), delay);
        }
        encoder.accomplish();
        Console.WriteLine(names[index] + " " + files[0]);
        return 0;
    }
}
