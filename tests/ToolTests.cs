using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Xunit;

namespace Tests
{
	public class ToolTests
	{
		static readonly string BinDir = AppDomain.CurrentDomain.BaseDirectory;

		static string NewDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			return dir;
		}

		// Starts a built tool as a user does, and returns what it printed.
		static string Run(string exe, string dir, Dictionary<string, string> env, params string[] args)
		{
			var info = new ProcessStartInfo(Path.Combine(BinDir, exe), string.Join(" ", args))
			{
				UseShellExecute = false, WorkingDirectory = dir,
				RedirectStandardInput = true, RedirectStandardOutput = true
			};
			foreach (var pair in env)
				info.EnvironmentVariables[pair.Key] = pair.Value;
			using (var process = Process.Start(info))
			{
				process.StandardInput.Close();
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return output;
			}
		}

		[Fact]
		public void Gif2FramesStacksEveryFrame()
		{
			string dir = NewDir();
			string output = Run("Gif2Frames.exe", dir, new Dictionary<string, string>(), Path.Combine(BinDir, "anim.gif"), "out.png");
			Assert.Contains("Gif size : 3 frames", output);
			using (var strip = new Bitmap(Path.Combine(dir, "out.png")))
			{
				Assert.Equal(new Size(4, 9), strip.Size);
				Assert.Equal(Color.Red.ToArgb(), strip.GetPixel(1, 1).ToArgb());
				Assert.Equal(Color.Lime.ToArgb(), strip.GetPixel(1, 4).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), strip.GetPixel(1, 7).ToArgb());
			}
		}

		[Fact]
		public void VHamInitWritesBothIniFiles()
		{
			string dir = NewDir();
			Run("VHamInit.exe", dir, new Dictionary<string, string> { { "DEVKITPRO", "/c/devkitPro" }, { "PAPATH", "c:/devkitPro/PAlib/" } });
			Assert.Equal("[EnviromentVariables]\r\nDEVKITPRO=/c/devkitPro\r\nMAKE_MODE=unix\r\nPAPATH=/c/devkitPro/PAlib\r\nPATH="
				+ Environment.GetEnvironmentVariable("PATH") + "\r\n", File.ReadAllText(Path.Combine(dir, "environment.ini")));
			Assert.Equal("[Include]\r\n000=c:/devkitPro/PAlib/include/NDS/\r\n001=c:/devkitPro/PAlib/include/NDS/arm9/\r\n002=c:/devkitPro/PAlib/FAT/\r\n",
				File.ReadAllText(Path.Combine(dir, "include.ini")));
		}
	}
}
