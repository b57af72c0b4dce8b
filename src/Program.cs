using System;
using System.Windows.Forms;

namespace cv10_seriak
{
    static class Program
    {
        /// <summary>
        /// Hlavni vstupni bod aplikace
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Returns after the form closes or Application.Exit is called.
            Application.Run(new Form1());
        }
    }
}
