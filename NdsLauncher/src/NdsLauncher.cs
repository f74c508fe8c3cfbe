/*
 * Finds the first file with extension ".nds" in a directory and starts an emulator process on it.
 * The emulator name and directory come from the command line; the executable path is built from
 * environment variables, with "/c/"-style drive prefixes rewritten to "c:/".
 */
using System;

namespace NdsLauncher {
	public class NdsLauncher {
		static void Main (string [] Args) {
			// Both arguments are used only when at least two are given; a single argument falls
			// back to both defaults.
			string Emulator = Args.Length>1 ? Args [0] : "Dualis";
			string Path = Args.Length>1 ? Args [1] : "c:/";
			System.IO.FileInfo [] Files = new System.IO.DirectoryInfo (
				Path).GetFiles ();
			for (int Loop=0;Loop<Files.Length;Loop++) {
				// The comparison is case-sensitive, so a ".NDS" file is skipped.
				if (Files [Loop].Extension==".nds") {
					Console.WriteLine ("Loading "+Files [Loop].Name);
					string EmulatorExe = Environment.GetEnvironmentVariable (
						"PAPATH")+"/Emulators/";
					string FileName = Files [Loop].FullName;
					if (Emulator.ToLower()=="no$gba") {
						string NoGbaPath = Environment.GetEnvironmentVariable (
							"DEVKITPRO")+"/no$gba/no$gba.exe";
						NoGbaPath = NoGbaPath.Replace ("/c/","c:/").Replace (
							"/d/","d:/").Replace ("/e/","e:/").Replace ("/f/",
							"f:/").Replace ("/g/","g:/");
						System.IO.FileInfo Info = new System.IO.FileInfo (
							NoGbaPath);
						if (Info.Exists) {
							EmulatorExe = NoGbaPath;
						} else {
							// Used when the DEVKITPRO copy does not exist.
							EmulatorExe += "no$gba.exe";
						}
						// For example "game.nds" becomes "game.sc.nds"; every ".nds" in the full
						// path is replaced.
						FileName = Files [Loop].FullName.Replace (".nds",
							".sc.nds");
					} else if (Emulator.ToLower()=="ideas") {
						EmulatorExe += "iDeaS/iDeaS.exe";
					} else {
						EmulatorExe += "DeSmuME.exe";
					}
					EmulatorExe = EmulatorExe.Replace ("/c/","c:/");
					EmulatorExe = EmulatorExe.Replace ("/d/","d:/");
					EmulatorExe = EmulatorExe.Replace ("/e/","e:/");
					EmulatorExe = EmulatorExe.Replace ("/f/","f:/");
					EmulatorExe = EmulatorExe.Replace ("/g/","g:/");
					Console.WriteLine (EmulatorExe);
					Console.WriteLine (FileName);
					// Embedded quotes are removed so the path stays one quoted argument.
					System.Diagnostics.Process.Start (EmulatorExe,
						"\""+FileName.Replace ("\"","")+"\"");
					// Only the first matching file is launched.
					break;
				}
			}
		}
	}
}
