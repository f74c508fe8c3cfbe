/*
 * Writes environment.ini and include.ini into the current working directory from the DEVKITPRO,
 * PAPATH and PATH environment variables. Main calls the two writers in turn, and each overwrites
 * its file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace VHamInit
{
    class Program
    {
        private static void CreateEnvIni()
        {
            FileStream fs = new FileStream("environment.ini", FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);

            sw.Write("[EnviromentVariables]\r\n");

            string devkitproDir = Environment.GetEnvironmentVariable("DEVKITPRO");
            sw.Write("DEVKITPRO=" + devkitproDir + "\r\n");

            sw.Write("MAKE_MODE=unix\r\n");

            string palibDir = Environment.GetEnvironmentVariable("PAPATH");

            // Prefix with "/", drop the drive colon and the trailing separator
            palibDir = "/" + palibDir.Replace(":", "");
            // PAPATH must be set, or Replace throws; dropping the last character assumes it ends
            // with a separator, so C:\PAlib\ becomes /C\PAlib.
            palibDir = palibDir.Remove(palibDir.Length - 1);

            sw.Write("PAPATH=" + palibDir + "\r\n");

            string pathEnvVariable = Environment.GetEnvironmentVariable("PATH");
            sw.Write("PATH=" + pathEnvVariable + "\r\n");

            // Closing the writer flushes its buffered text before the stream closes.
            sw.Close();
            fs.Close();
        }

        private static void CreateIncludeIni()
        {
            FileStream fs = new FileStream("include.ini", FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);

            sw.Write("[Include]\r\n");

            string palibDir = Environment.GetEnvironmentVariable("PAPATH");

            // PAPATH is used unchanged here, so its trailing separator joins it to each relative
            // folder.
            sw.Write("000=" + palibDir + "include/NDS/\r\n");
            sw.Write("001=" + palibDir + "include/NDS/arm9/\r\n");
            sw.Write("002=" + palibDir + "FAT/\r\n");

            sw.Close();
            fs.Close();
        }
        
        static void Main(string[] args)
        {
            CreateEnvIni();
            CreateIncludeIni();
        }
    }
}
