/*
 * Runs the built command-line tools as separate processes, each in a fresh temporary directory,
 * and checks what they print, the files they write, or both. Each test makes its directories with
 * NewDir, sets environment variables, starts a tool through Run, and then asserts on the result.
 */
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
			// A random name gives each test its own empty directory.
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
				// Closing input at once means a tool that reads input sees end of input instead of
				// waiting.
				process.StandardInput.Close();
				// Output is read fully before WaitForExit, so a tool that fills the output pipe
				// cannot block the wait.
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
				// Three frames stacked vertically make each frame 4 by 3, so pixels at y 1, 4 and
				// 7 sample the middle row of frames 0, 1 and 2.
				Assert.Equal(new Size(4, 9), strip.Size);
				Assert.Equal(Color.Red.ToArgb(), strip.GetPixel(1, 1).ToArgb());
				Assert.Equal(Color.Lime.ToArgb(), strip.GetPixel(1, 4).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), strip.GetPixel(1, 7).ToArgb());
			}
		}

		[Theory]
		[InlineData("Dualis", "Emulators/DeSmuME.exe", "game.nds")]
		[InlineData("IDEAS", "Emulators/iDeaS/iDeaS.exe", "game.nds")]
		[InlineData("no$gba", "Emulators/no$gba.exe", "game.sc.nds")]
		[InlineData("NO$GBA", "no$gba/no$gba.exe", "game.sc.nds")]
		public void NdsLauncherStartsTheNamedEmulator(string emulator, string copy, string rom)
		{
			string paPath = NewDir(), roms = NewDir();
			// The three default emulator paths always exist, and copy adds or overwrites the path
			// the launcher is expected to choose.
			foreach (string name in new[] { "Emulators/DeSmuME.exe", "Emulators/iDeaS/iDeaS.exe", "Emulators/no$gba.exe", copy })
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(paPath, name)));
				File.Copy(Path.Combine(BinDir, "Emulator.exe"), Path.Combine(paPath, name), true);
			}
			File.WriteAllText(Path.Combine(roms, "notes.txt"), "");
			File.WriteAllText(Path.Combine(roms, "game.nds"), "");
			string output = Run("NdsLauncher.exe", roms, new Dictionary<string, string> { { "PAPATH", paPath }, { "DEVKITPRO", paPath } }, emulator, roms);
			Assert.Contains(Path.Combine(paPath, copy), output);
			// The stub prints its own file name and first argument, which shows both which copy
			// ran and which ROM path it got.
			Assert.Contains(Path.GetFileName(copy) + " " + Path.Combine(roms, rom), output);
		}

		[Fact]
		public void VHamInitWritesBothIniFiles()
		{
			string dir = NewDir();
			Run("VHamInit.exe", dir, new Dictionary<string, string> { { "DEVKITPRO", "/c/devkitPro" }, { "PAPATH", "c:/devkitPro/PAlib/" } });
			// PAPATH c:/devkitPro/PAlib/ should become /c/devkitPro/PAlib with no trailing slash,
			// and PATH comes from the test's own environment, which the tool inherits.
			Assert.Equal("[EnviromentVariables]\r\nDEVKITPRO=/c/devkitPro\r\nMAKE_MODE=unix\r\nPAPATH=/c/devkitPro/PAlib\r\nPATH="
				+ Environment.GetEnvironmentVariable("PATH") + "\r\n", File.ReadAllText(Path.Combine(dir, "environment.ini")));
			// Here PAPATH is used as given, trailing slash included.
			Assert.Equal("[Include]\r\n000=c:/devkitPro/PAlib/include/NDS/\r\n001=c:/devkitPro/PAlib/include/NDS/arm9/\r\n002=c:/devkitPro/PAlib/FAT/\r\n",
				File.ReadAllText(Path.Combine(dir, "include.ini")));
		}
	}
}
