/*
 * Turns the animated GIF at the first argument's path into one tall image with its frames stacked
 * top to bottom, then saves it to the second argument's path.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Gif2Frames
{
	class Program
	{
		static void Main(string[] args)
		{
			Console.WriteLine("Gif2Frames, by Pixelwright");
			Console.WriteLine(" ");
			Bitmap gifBitmap = new Bitmap(args[0]);
			int frames = 0;
			int valid = 0;
			// Counts frames by selecting indexes upward until SelectActiveFrame throws. For a
			// three-frame GIF, index 3 throws, leaving frames at 3.
			while (valid == 0)
			{
                try
                {
                    gifBitmap.SelectActiveFrame(FrameDimension.Time, frames);
                    frames++;
                }
                catch { valid = 1; }
			}

			Console.WriteLine("Gif size : " + frames + " frames");
			Bitmap fullBitmap = new Bitmap(gifBitmap.Width, gifBitmap.Height * frames);

            for (int i = 0; i < frames; i++)
            {
                gifBitmap.SelectActiveFrame(FrameDimension.Time, i);
                for (int y = 0; y < gifBitmap.Height; y++)
                {
                    for (int x = 0; x < gifBitmap.Width; x++)
                    {
                        // Frame i starts at row Height * i, so with a height of 50, frame 2 fills
                        // rows 100 to 149.
                        fullBitmap.SetPixel(x, y + gifBitmap.Height * i, gifBitmap.GetPixel(x, y));
                    }
                }
                Console.WriteLine("Frame " + i + " done...");
            }

            gifBitmap.Dispose();
            fullBitmap.Save(args[1]);
            fullBitmap.Dispose();
            Console.WriteLine("Press any key to exit...");
            Console.ReadKey();
		}
	}

}
