/*
 * Test helper that runs a bash script to create a simulated serial device at Port, optionally
 * feeding it packets from a temp file. Dispose ends the script and deletes that file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace cv10_seriak.Tests
{
    /// <summary>
    /// Spusti zastupce serioveho zarizeni (stubs/zarizeni.sh) na portu Port; s pakety je posle misto pocitanych vzorku
    /// </summary>
    sealed class Zarizeni : IDisposable
    {
        public const string Port = "/dev/ttyUSB9";
        private Process proces;
        /// <summary>
        /// An empty name adds no argument to the script's command line.
        /// </summary>
        private string soubor = "";

        public Zarizeni(params string[] pakety)
        {
            if (pakety.Length > 0)
            {
                soubor = Path.GetTempFileName();
                File.WriteAllLines(soubor, pakety);
            }
            string skript = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/zarizeni.sh");
            // The constructor then blocks, with no time limit, until the port path exists.
            proces = Process.Start("bash", skript + " " + Port + " " + soubor);
            while (!File.Exists(Port)) Thread.Sleep(20);
        }

        public void Dispose()
        {
            // Killing the bash process by id and then waiting lets the port be set up again by the
            // next test.
            Process.Start("kill", proces.Id.ToString()).WaitForExit();
            proces.WaitForExit();
            if (soubor != "") File.Delete(soubor);
        }
    }
}
