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
                for (int w = 0; w < gifBitmap.Height; w++)
                {
                    for (int h = 0; h < gifBitmap.Width; h++)
                    {
                        fullBitmap.SetPixel(h, w + gifBitmap.Height * i, gifBitmap.GetPixel(h, w));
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
