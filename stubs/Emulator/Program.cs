// Stand-in for the DS emulators (DeSmuME, iDeaS, no$gba) that NdsLauncher starts:
// it prints the file name it was started under and the ROM path it was given.
using System;

namespace Emulator {
	public class Emulator {
		static void Main (string [] Args) {
			Console.WriteLine (AppDomain.CurrentDomain.FriendlyName+" "+Args [0]);
		}
	}
}
