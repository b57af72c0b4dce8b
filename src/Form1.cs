/*
 * Reads space-separated text records from a serial port on a 50 ms timer and turns each one into a
 * cv5data object. Every fifth record goes into fixed-size sliding windows that are redrawn on two
 * charts, and while CSV output is on, every record is also appended to a file. timer50ms_Tick
 * collects characters in cBuffer until a space and passes the text to ProcessLine, which feeds
 * both ZobrazovaniGrafu and the CSV buffer sbOutput. The combo boxes pick the window length and
 * how many plotted samples pass between redraws. The check boxes and the Run/Stop button switch
 * plotting, redrawing and file output on and off.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Protokol;
using cv7;
using System.IO.Ports;
using System.Windows.Forms.DataVisualization.Charting;
using System.Timers;

namespace cv10_seriak
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Definuje pouzite polička
        /// </summary>
        
        static int VelikostPole = 512;
        /// <summary>
        /// Window lengths chosen by comboBox_pocet_bodu indexes 0, 1 and 2. Each length has its own
        /// four arrays, so switching sizes leaves the other sets' contents as they were.
        /// </summary>
        static int VelikostPole2 = 1024;
        static int VelikostPole3 = 2048;

        /// <summary>
        /// Parallel sample windows: the EKG arrays receive the record's pPoradi value, and the x, y
        /// and z arrays receive valX, valY and valZ.
        /// </summary>
        int[] policko_ekg = new int[VelikostPole];
        int[] policko_ekg_2 = new int[VelikostPole2];
        int[] policko_ekg_3 = new int[VelikostPole3];

        int[] policko_x = new int[VelikostPole];
        int[] policko_x_2 = new int[VelikostPole2];
        int[] policko_x_3 = new int[VelikostPole3];

        int[] policko_y = new int[VelikostPole];
        int[] policko_y_2 = new int[VelikostPole2];
        int[] policko_y_3 = new int[VelikostPole3];
        
        int[] policko_z = new int[VelikostPole];
        int[] policko_z_2 = new int[VelikostPole2];
        int[] policko_z_3 = new int[VelikostPole3];
        

        /// <summary>
        /// Write index into the active window set; it climbs to length minus one and then stays
        /// there.
        /// </summary>
        int count = 0;                      //Pomocná proměnná při počítání přijatých paketů
        /// <summary>
        /// Becomes 1 once the active window is full. From then on, every new sample is followed by
        /// a left shift of all four arrays, which gives a scrolling view.
        /// </summary>
        int znacka = 0;                     //Pomocná proměnná

        /// <summary>
        /// Holds 0, 1 or 2 and selects the 512, 1024 or 2048 set in ZobrazovaniGrafu.
        /// </summary>
        int znacka_pocet_bodu = 0;          //Pomocná proměnná při rozlišení koli počtu bodů v polích
        /// <summary>
        /// 1 lets the charts redraw; 0 freezes them while the windows keep filling.
        /// </summary>
        int run_stop = 1;                   //Pomocná proměnná při zastavení dat v grafu

        /// <summary>
        /// Counter in ProcessLine that lets one record in five reach the charts.
        /// </summary>
        int Prevzorkovani = 0;              //Přemapovaní pro zobrazení
        /// <summary>
        /// Rows sitting in sbOutput that are not yet in the file; they are flushed at 128.
        /// </summary>
        int PocetKolCSV = 0;                //Zapis do csv
        /// <summary>
        /// Plotted samples since the last redraw, compared against ObnovovaciCas.
        /// </summary>
        int PocetKolGraf = 0;               //Zápis to grafu

        /// <summary>
        /// Nastavení okna Hz
        /// </summary>
        int ObnovovaciKmitocet = 10;        
        /// <summary>
        /// Used as a sample-count threshold rather than a time. A redraw happens once PocetKolGraf
        /// exceeds it, so 1000/5 = 200 means the 201st plotted sample triggers it.
        /// </summary>
        int ObnovovaciCas = 100;

        /// <summary>
        /// Proměnné souvisetící s ukládáním do CSV a jeho zapsání
        /// </summary>
        int UkladejCSV = 0;
        string strSeperator = ",";
        /// <summary>
        /// Full path from the save dialog; it is stored before UkladejCSV becomes 1.
        /// </summary>
        string strFilePath;
        System.Text.StringBuilder sbOutput = new System.Text.StringBuilder();

        /// <summary>
        /// V tehle části se vytvoří buffer a nastavení pro pasrování
        /// </summary>
        char[] cBuffer = new char[16384];
        /// <summary>
        /// Number of characters of the current record held in cBuffer. A partial record stays there
        /// between timer ticks.
        /// </summary>
        int ptrBuffer = 0;

        BindingList<cv5data> data = new BindingList<cv5data>();  //pomocí bindingListu jsou data vypsaná v novém okně.
        
        public Form1()
        {
            // Creates the controls and attaches every event handler, so it must run before any
            // handler below can fire.
            InitializeComponent();
        }

        /// <summary>
        /// Tato část se spustí při zapnutí aplikace a je v ní vše co se má zapnout nebo vymazat
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            mujLog1.Add("Start App");
            // A null sender makes the scan log "Auto Scan" instead of the button text.
            btnScan_Click(null, null);

            //cyklus pro výběr Hz a  pro výběr velikosti pole při vypsaní do grafu
            comboBox_obnov_kmit.Items.Add("5");
            comboBox_obnov_kmit.Items.Add("10");
            comboBox_obnov_kmit.Items.Add("25");
            comboBox_obnov_kmit.Items.Add("50");
            // Setting SelectedIndex raises SelectedIndexChanged, which parses "5" and sets
            // ObnovovaciCas to 200, replacing the field defaults of 10 and 100.
            comboBox_obnov_kmit.SelectedIndex = 0;

            comboBox_pocet_bodu.Items.Add("512");
            comboBox_pocet_bodu.Items.Add("1024");
            comboBox_pocet_bodu.Items.Add("2048");
            
            // Likewise runs the handler, which selects the 512-point set and resets count and
            // znacka.
            comboBox_pocet_bodu.SelectedIndex = 0;

            //Cyklus pro defenování grafů x, y, z
            chart1.Series.Add("gY");
            chart1.Series.Add("gZ");
            chart1.Series["gY"].ChartType = SeriesChartType.FastLine;
            chart1.Series["gZ"].ChartType = SeriesChartType.FastLine;
            chart1.Series["Series1"].LegendText = "gX";
            chart1.Series["gY"].LegendText = "gY";
            chart1.Series["gZ"].LegendText = "gZ";

            // The EKG series keeps the name "Series1", and the drawing and show/hide code looks it
            // up by that name.
            chart_ekg.Series["Series1"].LegendText = "EKG";

        }

        /// <summary>
        /// Funkce pro obnovu dostupných portů v počítači
        /// </summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            mujLog1.Add("");
            if (sender != null) mujLog1.Add("Tlacitko Scan"); else mujLog1.Add("Auto Scan");
            // Cleared first so the list holds only the ports that exist now.
            cbPorty.Items.Clear();

            String[] ports = SerialPort.GetPortNames();
            foreach (string port in ports)
            {
                mujLog1.Add(port);
                cbPorty.Items.Add(port);
            }
            // Preselects the last name returned. With no ports the selection stays null, and
            // btnConnect_Click then logs "Nevybran COM".
            if (cbPorty.Items.Count > 0) cbPorty.SelectedIndex = cbPorty.Items.Count - 1;
        }

       /// <summary>
       /// Pripoj/Odpoj protokolu UART
       /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            mujLog1.Add("");
            mujLog1.Add("Tlacitko Pripoj/Odpoj");
            // Toggles the port: an open port is closed, otherwise the selected port is opened.
            if (uart.IsOpen)
            {
                mujLog1.Add(string.Format("Close {0}", uart.PortName));
                try
                {
                    uart.Close();
                }
                catch (Exception ex) { mujLog1.Add(ex.Message); }
                uart.Close();
            }

            else
            {
                if (cbPorty.SelectedItem == null)
                {
                    mujLog1.Add("Nevybran COM");
                }
                else
                {
                    // The port name can only be changed while the port is closed, which this
                    // branch guarantees.
                    uart.PortName = cbPorty.SelectedItem as string;
                    try
                    {
                        uart.Open();
                        // Drops bytes the driver queued before this point. The first record read
                        // can still start mid-record.
                        uart.DiscardInBuffer();
                    }
                    catch (Exception ex)
                    {
                        // A failed open is logged and the port stays closed, so the timer keeps
                        // returning early.
                        mujLog1.Add(ex.Message);
                    }
                } 
            }
            // Logs the port name and the resulting open state on every path.
            mujLog1.Add(string.Format("{0} {1}", uart.PortName, uart.IsOpen));
        }

        /// <summary>
        /// Časovač pro čtení celých paketů
        /// </summary>
        private void timer50ms_Tick(object sender, EventArgs e)
        {
            // The timer is enabled from form start, so every tick before a connection returns
            // here.
            if (!uart.IsOpen) return;

            // Drains everything queued on each tick. Each byte is cast directly to a char, so the
            // input is treated as single-byte text.
            while (uart.BytesToRead > 0)
            {
                char c = (char)uart.ReadByte();
                // A space is the only record delimiter. Any other character, line breaks included,
                // becomes part of the record, and consecutive spaces find ptrBuffer at 0 and are
                // ignored.
                if (c == ' ')
                {
                    //konec řádku
                    if (ptrBuffer == 0)
                    {
                        //Konec a nemám data, nedělám nic
                    }
                    else
                    {
                        //konec complete a zpracuju
                        ProcessLine(new string(cBuffer, 0, ptrBuffer));
                        // Resetting the pointer starts the next record at slot 0.
                        ptrBuffer = 0;
                    }
                }
                else
                {
                    cBuffer[ptrBuffer] = c;
                    ptrBuffer++;
                    // Past the end, ptrBuffer is pinned to the last slot. Each further character
                    // then overwrites that slot and logs a message until a space arrives.
                    if (ptrBuffer >= cBuffer.Length)
                    {
                        ptrBuffer = cBuffer.Length - 1;
                        mujLog1.Add("Buffer pretekl");
                    }
                }
            }
        }

        /// <summary>
        /// V této funkci se zpracovaní dat ze seriové linky a jejich předání do grafu a do csv souboru
        /// </summary>
        private void ProcessLine(string line)
        {
             // cv5data parses the text; only its pPoradi, valX, valY, valZ and Pila values are
             // used below.
             cv5data cv = new cv5data(line); // vezme string z predchozi funkce a rozparsuje je podle zadaní

            // The test runs before the increment, so records 1 to 5 are skipped and record 6 is
            // plotted. After the reset and increment the counter is 1, so records 11, 16 and so on
            // follow, one in five.
            if (Prevzorkovani > 4)      //  Prevzorkovani pro vetší málo paketu
            {
                ZobrazovaniGrafu(cv.pPoradi.ToString(), cv.valX.ToString(), cv.valY.ToString(), cv.valZ.ToString());
                Prevzorkovani = 0;
            }
            Prevzorkovani++;

            // Set and cleared by checkBox1_CheckedChanged.
            if(UkladejCSV == 1) //Zda se má zapisovat csv
            {
                PocetKolCSV++;
                // Produces rows like pPoradi;valX;valY;valZ;Pila with semicolons written directly.
                // string.Join receives a single string and returns it unchanged, so strSeperator
                // never appears in the output.
                sbOutput.AppendLine(string.Join(strSeperator, cv.pPoradi.ToString() + ";" + cv.valX.ToString()) + ";"
                   + cv.valY.ToString() + ";" + cv.valZ.ToString() + ";" + cv.Pila.ToString());

                // PocetKolCSV reaches 128 on the 128th row, which triggers the flush.
                // AppendAllText creates the file if it is missing, and the buffer is cleared even
                // when the write fails.
                if (PocetKolCSV > 127)
                {
                    try { System.IO.File.AppendAllText(strFilePath, sbOutput.ToString()); }
                    catch (Exception e) { MessageBox.Show(e.ToString()); }

                    sbOutput.Clear();
                    PocetKolCSV = 0;
                }
            }
        }
        
        /// <summary>
        /// Funkce pro zapsání kanálu do csv
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                // Opened only when the box becomes checked; unchecking takes the else branch
                // instead.
                SaveFileDialog saveDialog = new SaveFileDialog();  // Dialog pro otevření CSV souboru
                    try
                    {
                        saveDialog.Filter = "Soubory CSV (*.csv)|*.csv|Vsechny (*.*)|*.*";
                        // On cancel, unchecking the box re-enters this handler through the else
                        // branch, which logs "Zapis ukoncen". Nothing is pending there, so no file
                        // is touched.
                        if (saveDialog.ShowDialog() == DialogResult.OK)
                        {
                            strFilePath = System.IO.Path.GetFullPath(saveDialog.FileName);
                        }
                        else
                        {
                            checkBox1.Checked = false; //Zruseny dialog, bez souboru se nezapisuje
                            return;
                        }

                        mujLog1.Add("Zapis zahajen");
                        mujLog1.Add("Soubor: " + System.IO.Path.GetFileName(saveDialog.FileName));
                    }
                    finally
                    {
                        // The finally block also runs on the cancel return, so the dialog is
                        // disposed on both paths.
                        if (saveDialog != null) saveDialog.Dispose();

                    }
                 // Set only after strFilePath holds the chosen path, so ProcessLine never appends
                 // without one.
                 UkladejCSV = 1;


 
            }
            else
            {
                mujLog1.Add("Zapis ukoncen");
                UkladejCSV = 0;

                // Writes the rows gathered since the last 128-row flush, then resets so the next
                // session starts empty.
                if (PocetKolCSV > 0) //Zapise zbytek radku, ktere jeste nejsou v souboru
                {
                    try { System.IO.File.AppendAllText(strFilePath, sbOutput.ToString()); }
                    catch (Exception ex) { MessageBox.Show(ex.ToString()); }
                }
                sbOutput.Clear();
                PocetKolCSV = 0;
            }

        }

        /// <summary>
        /// Funkce zobrazí x, y, z a EKG
        /// </summary>
        private void checkBox_graf_CheckedChanged(object sender, EventArgs e)
        {
            
            // Only shows or hides series. ZobrazovaniGrafu separately stops filling the windows
            // while this box is unchecked.
            if (checkBox_graf.Checked)
            {

                chart1.Series["Series1"].Enabled = true;
                chart1.Series["gY"].Enabled = true;
                chart1.Series["gZ"].Enabled = true;
                chart_ekg.Series["Series1"].Enabled = true;
                mujLog1.Add("Grafy zobrazeny");
            }
            else
            {
                chart1.Series["Series1"].Enabled = false;
                chart1.Series["gY"].Enabled = false;
                chart1.Series["gZ"].Enabled = false;
                chart_ekg.Series["Series1"].Enabled = false;
                mujLog1.Add("Grafy skryty");
            }
        }

        /// <summary>
        /// Funkce vybere obnovovaci kmitocet
        /// </summary>
        private void comboBox_obnov_kmit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every item is numeric, so the parse succeeds. Integer division gives 200, 100, 40
            // and 20 for 5, 10, 25 and 50.
            Int32.TryParse(comboBox_obnov_kmit.SelectedItem.ToString(), out ObnovovaciKmitocet);
            ObnovovaciCas = 1000 / ObnovovaciKmitocet;
        }

        /// <summary>
        /// Funkce pro vybrání počtu vykreslení bodů do grafu.
        /// </summary>
        private void comboBox_pocet_bodu_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resetting count and znacka makes the chosen set fill again from slot 0. Its old
            // contents are drawn until they are overwritten.
            znacka_pocet_bodu = comboBox_pocet_bodu.SelectedIndex;
            count = 0;
            znacka = 0;
        }

        /// <summary>
        /// Funkce pro vykreslení grafu výsledkuu data ze třech polich
        /// </summary>
        private void ZobrazovaniGrafu(string EKG, string gX, string gY, string gZ)
        {
            int i = 0;
            // The three cases are the same apart from the array set and its length.
            switch (znacka_pocet_bodu)
            {
                
                // Example with 512 points: writing slot 511 takes count to 512, which is pulled
                // back to 511 and sets znacka. The shift below then frees slot 511 for the next
                // sample.
                case 0:
                    if (checkBox_graf.Checked)
                    {
                        

                        //Prvni pole 512 bodu
                        Int32.TryParse(EKG, out policko_ekg[count]);
                        Int32.TryParse(gX, out policko_x[count]);
                        Int32.TryParse(gY, out policko_y[count]);
                        Int32.TryParse(gZ, out policko_z[count]);
                        
                        count++;

                        if (count == VelikostPole)
                        {
                            count--;
                            znacka = 1;
                        }

                        PocetKolGraf++;

                        // Redraws whole arrays, including slots not yet filled since the last
                        // reset. The Run/Stop state blocks only this step, not the collection.
                        if (PocetKolGraf > ObnovovaciCas && run_stop == 1)
                        {
                            chart_ekg.Series["Series1"].Points.Clear();
                            foreach (int vykresli in policko_ekg)
                                chart_ekg.Series["Series1"].Points.AddY(vykresli);

                            chart1.Series["Series1"].Points.Clear();
                            foreach (int vykresli in policko_x)
                                chart1.Series["Series1"].Points.AddY(vykresli);

                            chart1.Series["gY"].Points.Clear();
                            foreach (int vykresli in policko_y)
                                chart1.Series["gY"].Points.AddY(vykresli);

                            chart1.Series["gZ"].Points.Clear();
                            foreach (int vykresli in policko_z)
                                chart1.Series["gZ"].Points.AddY(vykresli);

                            PocetKolGraf = 0;
                        }

                        // The shift runs after the redraw, so the drawn window ends with the
                        // newest sample.
                        if (znacka == 1)
                        {
                            for (i = 0; i < (VelikostPole - 1); i++)
                            {
                                policko_ekg[i] = policko_ekg[i + 1];
                                policko_x[i] = policko_x[i + 1];
                                policko_y[i] = policko_y[i + 1];
                                policko_z[i] = policko_z[i + 1];
                            }
                        }
                    }
                    break;

                // 1024-point set with the same fill, redraw and shift steps.
                case 1:
                    if (checkBox_graf.Checked)
                    {


                        //Druhe pole 1024 bodu
                        Int32.TryParse(EKG, out policko_ekg_2[count]);
                        Int32.TryParse(gX, out policko_x_2[count]);
                        Int32.TryParse(gY, out policko_y_2[count]);
                        Int32.TryParse(gZ, out policko_z_2[count]);
                        
                        count++;

                        if (count == VelikostPole2)
                        {
                            count--;
                            znacka = 1;
                        }

                        PocetKolGraf++;

                        if (PocetKolGraf > ObnovovaciCas && run_stop == 1)
                        {
                            chart_ekg.Series["Series1"].Points.Clear();
                            foreach (int vykresli in policko_ekg_2)
                                chart_ekg.Series["Series1"].Points.AddY(vykresli);

                            chart1.Series["Series1"].Points.Clear();
                            foreach (int vykresli in policko_x_2)
                                chart1.Series["Series1"].Points.AddY(vykresli);

                            chart1.Series["gY"].Points.Clear();
                            foreach (int vykresli in policko_y_2)
                                chart1.Series["gY"].Points.AddY(vykresli);

                            chart1.Series["gZ"].Points.Clear();
                            foreach (int vykresli in policko_z_2)
                                chart1.Series["gZ"].Points.AddY(vykresli);

                            PocetKolGraf = 0;
                        }

                        if (znacka == 1)
                        {
                            for (i = 0; i < (VelikostPole2 - 1); i++)
                            {
                                policko_ekg_2[i] = policko_ekg_2[i + 1];
                                policko_x_2[i] = policko_x_2[i + 1];
                                policko_y_2[i] = policko_y_2[i + 1];
                                policko_z_2[i] = policko_z_2[i + 1];
                            }
                        }
                    }
                    break;

                // 2048-point set with the same fill, redraw and shift steps.
                case 2:
                    if (checkBox_graf.Checked)
                    {
                      

                        //Treti pole 2048 bodu
                        Int32.TryParse(EKG, out policko_ekg_3[count]);
                        Int32.TryParse(gX, out policko_x_3[count]);
                        Int32.TryParse(gY, out policko_y_3[count]);
                        Int32.TryParse(gZ, out policko_z_3[count]);

                        count++;

                        if (count == VelikostPole3)
                        {
                            count--;
                            znacka = 1;
                        }

                        PocetKolGraf++;

                        if (PocetKolGraf > ObnovovaciCas && run_stop == 1)
                        {
                            chart_ekg.Series["Series1"].Points.Clear();
                            foreach (int vykresli in policko_ekg_3)
                                chart_ekg.Series["Series1"].Points.AddY(vykresli);

                            chart1.Series["Series1"].Points.Clear();
                            foreach (int vykresli in policko_x_3)
                                chart1.Series["Series1"].Points.AddY(vykresli);

                            chart1.Series["gY"].Points.Clear();
                            foreach (int vykresli in policko_y_3)
                                chart1.Series["gY"].Points.AddY(vykresli);

                            chart1.Series["gZ"].Points.Clear();
                            foreach (int vykresli in policko_z_3)
                                chart1.Series["gZ"].Points.AddY(vykresli);

                            PocetKolGraf = 0;
                        }

                        if (znacka == 1)
                        {
                            for (i = 0; i < (VelikostPole3 - 1); i++)
                            {
                                policko_ekg_3[i] = policko_ekg_3[i + 1];
                                policko_x_3[i] = policko_x_3[i + 1];
                                policko_y_3[i] = policko_y_3[i + 1];
                                policko_z_3[i] = policko_z_3[i + 1];
                            }
                        }
                    }
                break;
            }
        }

        /// <summary>
        /// Funkce pro zastavení aktializace grafu
        /// </summary>
        private void btn_run_stop_Click(object sender, EventArgs e)
        {
            // Only gates redrawing; samples keep arriving and shifting.
            if (run_stop == 1)
                run_stop = 0;
            else
                run_stop = 1;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If CSV output is on, this runs the unchecked branch of checkBox1_CheckedChanged,
            // which flushes pending rows. If it is already off, no event fires.
            checkBox1.Checked = false; //Zapise zbytek csv
            try
            {
                // Application.Exit raises FormClosing again with ApplicationExitCall, and this
                // check stops it from being called a second time.
                if (e.CloseReason != CloseReason.ApplicationExitCall) Application.Exit(); //Application.Exit vola FormClosing znovu
            }
            //catch tady ladí chybu při uzavření aplikace směrem na vykreslení do grafu, i málo kde je chyba při zavírání,
            //alespoň se všechno bezpečně vypne, v místě catche
            catch (Exception ex) { mujLog1.Add(ex.Message); }
        }
    }
}
