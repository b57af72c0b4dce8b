/*
 * Drives Form1 inside the test process. Each test creates and shows the window, finds its controls
 * by name, sets them or clicks buttons, and then checks the log lines with the time prefix cut
 * off, the points of chart series, or the CSV files written. A Zarizeni instance provides the
 * serial device on one fixed port. Cekej pumps Windows Forms messages while it polls, so data from
 * the port and timer ticks reach the window before an assertion. Tests are not run in parallel,
 * because they share the port path and the temp file names. The last test instead starts the built
 * program under mono, with openbox as window manager and wmctrl to close the window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Protokol;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace cv10_seriak.Tests
{
    public class Form1Testy
    {
        /// <summary>
        /// Najde ovladaci prvek okna podle jmena
        /// </summary>
        static T Najdi<T>(Form okno, string jmeno) where T : Control
        {
            // Find with true also searches nested containers. Single throws when no control, or
            // more than one, carries the name, so a renamed or duplicated control fails the test
            // here.
            return (T)okno.Controls.Find(jmeno, true).Single();
        }

        /// <summary>
        /// Radky logu bez casu
        /// </summary>
        static string[] Log(Form okno)
        {
            // The 14 characters cut off are the time prefix shown in MujLogTesty, such as
            // "12:34:56.78 - ": 11 characters of time plus the 3 of " - ".
            return Najdi<MujLog>(okno, "mujLog1").Items.Cast<string>().Select(s => s.Substring(14)).ToArray();
        }

        /// <summary>
        /// Body rady grafu
        /// </summary>
        static double[] Body(Form okno, string graf, string rada)
        {
            // The name lookup throws if no series has that name. ToArray takes a snapshot, so a
            // later comparison sees the values as they were at this call.
            return Najdi<Chart>(okno, graf).Series[rada].Points.ToArray();
        }

        /// <summary>
        /// Zpracovava zpravy okna, dokud neplati podminka nebo nevyprsi cas
        /// </summary>
        static bool Cekej(Func<bool> podminka, int ms = 10000)
        {
            Stopwatch cas = Stopwatch.StartNew();
            // The condition is checked before the time limit, so one that already holds returns
            // true without pumping. Cekej(() => false, n) is used as a delay that keeps the window
            // processing messages for n ms.
            while (!podminka())
            {
                if (cas.ElapsedMilliseconds > ms) return false;
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return true;
        }

        /// <summary>
        /// Vybere port zarizeni a klikne na Pripoj/Odpoj
        /// </summary>
        static void Pripoj(Form okno)
        {
            // This only works if the port is already in the list. Every test that calls it starts
            // Zarizeni before showing Form1, whose load logs "Auto Scan". The scan test shows the
            // port is absent when the device starts later.
            Najdi<ComboBox>(okno, "cbPorty").SelectedItem = Zarizeni.Port;
            Najdi<Button>(okno, "btnConnect").PerformClick();
        }

        /// <summary>
        /// Zaskrtne "Uloz do .csv" a v dialogu zada soubor, bez souboru dialog zrusi
        /// </summary>
        static void ZapisDo(Form okno, string soubor)
        {
            // Checking the box opens the file dialog, and the assertions after this call need it
            // answered already, so the answer comes from a timer started first, whose ticks run
            // while the dialog is open.
            System.Windows.Forms.Timer casovac = new System.Windows.Forms.Timer { Interval = 100 };
            casovac.Tick += (s, e) =>
            {
                // Any open form other than the main window counts as the dialog. Until one
                // appears, the tick returns and tries again 100 ms later.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != okno);
                if (dialog == null) return;
                // Disposing stops the timer, so the dialog is answered exactly once.
                casovac.Dispose();
                if (soubor == null) { ((Button)dialog.CancelButton).PerformClick(); return; }
                // The file name field is taken to be the only editable drop-down combo in the
                // dialog; First throws if there is none.
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = soubor;
                ((Button)dialog.AcceptButton).PerformClick();
            };
            casovac.Start();
            Najdi<CheckBox>(okno, "checkBox1").Checked = true;
        }

        /// <summary>
        /// Load zapise start do logu, naplni obe komba a rady grafu
        /// </summary>
        [Fact]
        public void Start_NaplniLogKombaAGrafy()
        {
            using (Form1 okno = new Form1())
            {
                okno.Show();
                // The first three log lines are the start line, an empty line and the auto scan
                // line.
                Assert.Equal(new[] { "Start App", "", "Auto Scan" }, Log(okno).Take(3));
                Assert.Equal(new[] { "5", "10", "25", "50" }, Najdi<ComboBox>(okno, "comboBox_obnov_kmit").Items.Cast<string>());
                Assert.Equal(new[] { "512", "1024", "2048" }, Najdi<ComboBox>(okno, "comboBox_pocet_bodu").Items.Cast<string>());
                Assert.Equal(new[] { "gX", "gY", "gZ" }, Najdi<Chart>(okno, "chart1").Series.Select(s => s.LegendText));
                Assert.Equal("EKG", Najdi<Chart>(okno, "chart_ekg").Series.Single().LegendText);
            }
        }

        /// <summary>
        /// Scan COMx vypise porty do komba i logu a vybere posledni
        /// </summary>
        [Fact]
        public void Scan_VypiseANajdePortZarizeni()
        {
            using (Form1 okno = new Form1())
            {
                okno.Show();
                ComboBox porty = Najdi<ComboBox>(okno, "cbPorty");
                // The port is absent before the device exists, which shows the list comes from a
                // scan and not from a fixed list.
                Assert.DoesNotContain(Zarizeni.Port, porty.Items.Cast<string>());
                using (new Zarizeni())
                {
                    Najdi<Button>(okno, "btnScan").PerformClick();
                    string[] nalezene = porty.Items.Cast<string>().ToArray();
                    Assert.Contains(Zarizeni.Port, nalezene);
                    Assert.Equal(nalezene.Length - 1, porty.SelectedIndex);
                    // Skip keeps the last n + 1 lines: the button line followed by every port
                    // found, in list order. For example, with 3 ports and 10 log lines, it skips 6
                    // and compares 4.
                    Assert.Equal(new[] { "Tlacitko Scan" }.Concat(nalezene), Log(okno).Skip(Log(okno).Length - nalezene.Length - 1));
                }
            }
        }

        /// <summary>
        /// Pripoj/Odpoj otevre a zavre port; bez vyberu i pri chybe otevreni to zapise do logu
        /// </summary>
        [Fact]
        public void Pripoj_OtevreZavreAHlasiChyby()
        {
            using (new Zarizeni())
            using (Form1 okno = new Form1())
            {
                okno.Show();
                Pripoj(okno);
                Assert.Equal(Zarizeni.Port + " True", Log(okno).Last());

                Najdi<Button>(okno, "btnConnect").PerformClick();
                // A second click closes the port and adds two lines.
                Assert.Equal(new[] { "Close " + Zarizeni.Port, Zarizeni.Port + " False" }, Log(okno).Skip(Log(okno).Length - 2));

                ComboBox porty = Najdi<ComboBox>(okno, "cbPorty");
                porty.SelectedIndex = -1;
                Najdi<Button>(okno, "btnConnect").PerformClick();
                // With nothing selected, "Nevybran COM" is the second-to-last line, so exactly one
                // more line follows it.
                Assert.Equal("Nevybran COM", Log(okno)[Log(okno).Length - 2]);

                // Items.Add returns the new item's index, so this adds and selects a port that
                // does not exist in one step.
                porty.SelectedIndex = porty.Items.Add("/dev/ttyUSB_neni");
                Najdi<Button>(okno, "btnConnect").PerformClick();
                // The failed open writes some line of its own between the button line and the
                // final "False" line.
                Assert.NotEqual("Tlacitko Pripoj/Odpoj", Log(okno)[Log(okno).Length - 2]);
                Assert.Equal("/dev/ttyUSB_neni False", Log(okno).Last());
            }
        }

        /// <summary>
        /// Pakety ze zarizeni se rozparsuji (chybejici a necislena pole = 0, nad 2048 zaporne) a dojdou do grafu;
        /// prilis dlouhy paket zapise "Buffer pretekl"
        /// </summary>
        [Fact]
        public void Prijem_RozparsujePaketyDoGrafu()
        {
            // Each packet is i;i;4096-i;abc, and a single 16384-character line follows them. For i
            // = 5 the fields are 5, 5, 4091 and "abc".
            string[] pakety = Enumerable.Range(0, 120).Select(i => i + ";" + i + ";" + (4096 - i) + ";abc")
                .Concat(new[] { new string('1', 16384) }).ToArray();
            using (new Zarizeni(pakety))
            using (Form1 okno = new Form1())
            {
                okno.Show();
                Najdi<ComboBox>(okno, "comboBox_obnov_kmit").SelectedItem = "50";
                Najdi<CheckBox>(okno, "checkBox_graf").Checked = true;
                Pripoj(okno);
                // The overflow line comes from the long packet, which is sent after all 120 normal
                // ones.
                Assert.True(Cekej(() => Log(okno).Contains("Buffer pretekl")));

                double[] ekg = Body(okno, "chart_ekg", "Series1").Take(21).ToArray();
                // Consecutive plotted points differ by 5, so each kept point lies five packets
                // after the one before it.
                Assert.Equal(Enumerable.Range(0, 21).Select(k => ekg[0] + 5 * k), ekg);
                Assert.Equal(ekg, Body(okno, "chart1", "Series1").Take(21));
                // gY must be the negated x: the third field 4091 becomes 4091 - 4096 = -5.
                Assert.Equal(ekg.Select(v => -v), Body(okno, "chart1", "gY").Take(21));
                // The non-numeric fourth field gives 0, so every point of gZ is zero.
                Assert.All(Body(okno, "chart1", "gZ"), z => Assert.Equal(0, z));
            }
        }

        /// <summary>
        /// "Grafy zap." zobrazi rady a plni je; rady maji tolik bodu, kolik rika kombo, obnovuji se po
        /// 1000 / Hz bodech a okno se po naplneni posouva
        /// </summary>
        [Fact]
        public void Grafy_ZobraziPocetBoduAPosouvaji()
        {
            using (new Zarizeni(Enumerable.Range(1, 4000).Select(i => i + ";1;2;3;4").ToArray()))
            using (Form1 okno = new Form1())
            {
                okno.Show();
                CheckBox grafy = Najdi<CheckBox>(okno, "checkBox_graf");
                grafy.Checked = true;
                Assert.Equal("Grafy zobrazeny", Log(okno).Last());
                // Index 1 is "1024".
                Najdi<ComboBox>(okno, "comboBox_pocet_bodu").SelectedIndex = 1;
                Pripoj(okno);

                Assert.True(Cekej(() => Body(okno, "chart_ekg", "Series1").Length == 1024));
                // The assertion uses 5 Hz, the first item of the rate combo, so 1000 / 5 + 1 = 201
                // points are expected to be filled when the 1024-point series is first complete.
                // Packets start at 1, so a zero point means one not yet filled.
                Assert.Equal(1000 / 5 + 1, Body(okno, "chart_ekg", "Series1").Count(b => b != 0));
                Assert.All(Najdi<Chart>(okno, "chart1").Series, s => Assert.Equal(1024, s.Points.Count));

                Najdi<ComboBox>(okno, "comboBox_obnov_kmit").SelectedItem = "50";
                Najdi<ComboBox>(okno, "comboBox_pocet_bodu").SelectedIndex = 0;
                Assert.True(Cekej(() =>
                {
                    double[] ekg = Body(okno, "chart_ekg", "Series1");
                    // Skip(1) pairs ekg[i + 1] with ekg[i]. Every step must be exactly 5, with no
                    // zeros left, and the last point above 3800 shows the window has moved far
                    // into the 4000 packets.
                    return ekg.Length == 512 && ekg[511] > 3800 && ekg.Skip(1).Select((b, i) => b - ekg[i]).All(d => d == 5);
                }));

                grafy.Checked = false;
                Assert.Equal("Grafy skryty", Log(okno).Last());
                Assert.All(Najdi<Chart>(okno, "chart1").Series, s => Assert.False(s.Enabled));
                Assert.False(Najdi<Chart>(okno, "chart_ekg").Series["Series1"].Enabled);
            }
        }

        /// <summary>
        /// Run/Stop zastavi a znovu pusti prekreslovani grafu, data dal chodi
        /// </summary>
        [Fact]
        public void RunStop_ZastaviAPustiGraf()
        {
            using (new Zarizeni())
            using (Form1 okno = new Form1())
            {
                okno.Show();
                Najdi<ComboBox>(okno, "comboBox_obnov_kmit").SelectedItem = "50";
                Najdi<CheckBox>(okno, "checkBox_graf").Checked = true;
                Pripoj(okno);
                Assert.True(Cekej(() => Body(okno, "chart_ekg", "Series1").Length > 0));

                Najdi<Button>(okno, "btn_run_stop").PerformClick();
                double[] zastaveno = Body(okno, "chart_ekg", "Series1");
                // Cekej returns false here when the points never changed during one second of
                // pumping.
                Assert.False(Cekej(() => !Body(okno, "chart_ekg", "Series1").SequenceEqual(zastaveno), 1000));

                Najdi<Button>(okno, "btn_run_stop").PerformClick();
                // After the second click the points change again within the default 10 s.
                Assert.True(Cekej(() => !Body(okno, "chart_ekg", "Series1").SequenceEqual(zastaveno)));
            }
        }

        /// <summary>
        /// Radky n;x;y;z;pila jdou do souboru po 128; po ukonceni zapisu je v nem i zbytek a dalsi soubor ho nema;
        /// zruseny dialog zapis nezapne
        /// </summary>
        [Fact]
        public void Csv_ZapiseVsechnyRadkyDoSvehoSouboru()
        {
            string[] pakety = Enumerable.Range(1, 300).Select(i => i + ";" + i % 2000 + ";" + i % 7 + ";" + i % 13 + ";" + i % 1024).ToArray();
            string prvni = Path.Combine(Path.GetTempPath(), "cv10-prvni.csv");
            string druhy = Path.Combine(Path.GetTempPath(), "cv10-druhy.csv");
            File.Delete(prvni);
            File.Delete(druhy);
            using (new Zarizeni(pakety))
            using (Form1 okno = new Form1())
            {
                okno.Show();
                ZapisDo(okno, prvni);
                Assert.Equal(new[] { "Zapis zahajen", "Soubor: cv10-prvni.csv" }, Log(okno).Skip(Log(okno).Length - 2));
                Pripoj(okno);
                // The file grows in blocks of 128 lines. The 300 packets fill 2 blocks, which is
                // 256 lines, and leave 44 behind.
                Assert.True(Cekej(() => File.Exists(prvni) && File.ReadAllLines(prvni).Length == 256));
                // A further second of pumping must not write the 44 left-over lines on their own.
                Cekej(() => false, 1000);
                Assert.Equal(256, File.ReadAllLines(prvni).Length);

                Najdi<CheckBox>(okno, "checkBox1").Checked = false;
                Assert.Equal("Zapis ukoncen", Log(okno).Last());
                // Only ending the writing appends the rest, so the file then holds all 300 packets
                // in order.
                Assert.Equal(pakety, File.ReadAllLines(prvni));

                ZapisDo(okno, druhy);
                Najdi<CheckBox>(okno, "checkBox1").Checked = false;
                // All packets were already sent, and the first file's left-over lines must not go
                // here, so the second file is missing or empty.
                Assert.True(!File.Exists(druhy) || File.ReadAllText(druhy) == "");

                ZapisDo(okno, null);
                Assert.False(Najdi<CheckBox>(okno, "checkBox1").Checked);
            }
        }

        /// <summary>
        /// Zavreni okna zapise do csv i zbytek radku
        /// </summary>
        [Fact]
        public void Csv_ZavreniOknaZapiseZbytek()
        {
            // 130 packets fill one block of 128 and leave 2 lines, which only closing the window
            // writes.
            string[] pakety = Enumerable.Range(1, 130).Select(i => i + ";1;2;3;4").ToArray();
            string soubor = Path.Combine(Path.GetTempPath(), "cv10-zavreni.csv");
            File.Delete(soubor);
            using (new Zarizeni(pakety))
            using (Form1 okno = new Form1())
            {
                okno.Show();
                ZapisDo(okno, soubor);
                Pripoj(okno);
                Assert.True(Cekej(() => File.Exists(soubor) && File.ReadAllLines(soubor).Length == 128));
                Cekej(() => false, 500);
                okno.Close();
                Assert.Equal(pakety, File.ReadAllLines(soubor));
            }
        }

        /// <summary>
        /// Zavreni okna spusteneho programu spravcem oken program bez chyby ukonci
        /// </summary>
        [Fact]
        public void Zavreni_UkonciProgram()
        {
            // wmctrl needs a running window manager to close a window by its title.
            Process spravce = Process.Start("openbox");
            Process program = Process.Start("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cv10-seriak.exe"));
            try
            {
                // The window may not exist yet, so wmctrl is started again on each poll until it
                // exits with code 0.
                Assert.True(Cekej(() =>
                {
                    Process zavri = Process.Start("wmctrl", "-c Form1");
                    zavri.WaitForExit();
                    return zavri.ExitCode == 0;
                }));
                Assert.True(program.WaitForExit(10000));
                Assert.Equal(0, program.ExitCode);
            }
            finally
            {
                // Processes that are still running are killed, so a failed test does not leave
                // them behind.
                if (!program.HasExited) program.Kill();
                spravce.Kill();
            }
        }
    }
}
