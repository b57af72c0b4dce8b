namespace cv10_seriak
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_run_stop = new System.Windows.Forms.Button();
            this.comboBox_pocet_bodu = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_obnov_kmit = new System.Windows.Forms.ComboBox();
            this.checkBox_graf = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.cbPorty = new System.Windows.Forms.ComboBox();
            this.btnScan = new System.Windows.Forms.Button();
            this.uart = new System.IO.Ports.SerialPort(this.components);
            this.timer50ms = new System.Windows.Forms.Timer(this.components);
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chart_ekg = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.mujLog1 = new Protokol.MujLog();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_ekg)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Info;
            this.panel1.Controls.Add(this.btn_run_stop);
            this.panel1.Controls.Add(this.comboBox_pocet_bodu);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.comboBox_obnov_kmit);
            this.panel1.Controls.Add(this.checkBox_graf);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.btnConnect);
            this.panel1.Controls.Add(this.cbPorty);
            this.panel1.Controls.Add(this.btnScan);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(783, 100);
            this.panel1.TabIndex = 0;
            // 
            // btn_run_stop
            // 
            this.btn_run_stop.Location = new System.Drawing.Point(680, 25);
            this.btn_run_stop.Name = "btn_run_stop";
            this.btn_run_stop.Size = new System.Drawing.Size(94, 43);
            this.btn_run_stop.TabIndex = 9;
            this.btn_run_stop.Text = "Run/Stop";
            this.btn_run_stop.UseVisualStyleBackColor = true;
            this.btn_run_stop.Click += new System.EventHandler(this.btn_run_stop_Click);
            // 
            // comboBox_pocet_bodu
            // 
            this.comboBox_pocet_bodu.FormattingEnabled = true;
            this.comboBox_pocet_bodu.Location = new System.Drawing.Point(615, 74);
            this.comboBox_pocet_bodu.Name = "comboBox_pocet_bodu";
            this.comboBox_pocet_bodu.Size = new System.Drawing.Size(59, 21);
            this.comboBox_pocet_bodu.TabIndex = 8;
            this.comboBox_pocet_bodu.SelectedIndexChanged += new System.EventHandler(this.comboBox_pocet_bodu_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(465, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(137, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Pocet zobrazovanych bodu";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(472, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Obnovovaci kmitocet [Hz]";
            // 
            // comboBox_obnov_kmit
            // 
            this.comboBox_obnov_kmit.FormattingEnabled = true;
            this.comboBox_obnov_kmit.Location = new System.Drawing.Point(615, 49);
            this.comboBox_obnov_kmit.Name = "comboBox_obnov_kmit";
            this.comboBox_obnov_kmit.Size = new System.Drawing.Size(59, 21);
            this.comboBox_obnov_kmit.TabIndex = 5;
            this.comboBox_obnov_kmit.SelectedIndexChanged += new System.EventHandler(this.comboBox_obnov_kmit_SelectedIndexChanged);
            // 
            // checkBox_graf
            // 
            this.checkBox_graf.AutoSize = true;
            this.checkBox_graf.Location = new System.Drawing.Point(535, 25);
            this.checkBox_graf.Name = "checkBox_graf";
            this.checkBox_graf.Size = new System.Drawing.Size(74, 17);
            this.checkBox_graf.TabIndex = 4;
            this.checkBox_graf.Text = "Grafy zap.";
            this.checkBox_graf.UseVisualStyleBackColor = true;
            this.checkBox_graf.CheckedChanged += new System.EventHandler(this.checkBox_graf_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(387, 25);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(85, 17);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "Uloz do .csv";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(253, 25);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(119, 45);
            this.btnConnect.TabIndex = 2;
            this.btnConnect.Text = "Pripoj/Odpoj";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // cbPorty
            // 
            this.cbPorty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPorty.FormattingEnabled = true;
            this.cbPorty.Location = new System.Drawing.Point(126, 38);
            this.cbPorty.Name = "cbPorty";
            this.cbPorty.Size = new System.Drawing.Size(121, 21);
            this.cbPorty.TabIndex = 1;
            // 
            // btnScan
            // 
            this.btnScan.Location = new System.Drawing.Point(23, 25);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(97, 45);
            this.btnScan.TabIndex = 0;
            this.btnScan.Text = "Scan COMx";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // uart
            // 
            this.uart.BaudRate = 512000;
            // 
            // timer50ms
            // 
            this.timer50ms.Enabled = true;
            this.timer50ms.Interval = 50;
            this.timer50ms.Tick += new System.EventHandler(this.timer50ms_Tick);
            // 
            // chart1
            // 
            chartArea1.AxisX.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea1.AxisX.Title = "n [-]";
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.Title = "a[-]";
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series1.Font = new System.Drawing.Font("Microsoft Sans Serif", 5.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.SmartLabelStyle.AllowOutsidePlotArea = System.Windows.Forms.DataVisualization.Charting.LabelOutsidePlotAreaStyle.No;
            series1.SmartLabelStyle.Enabled = false;
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(610, 183);
            this.chart1.TabIndex = 3;
            this.chart1.Text = "chart1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(173, 100);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.chart1);
            this.splitContainer1.Panel2.Controls.Add(this.chart_ekg);
            this.splitContainer1.Size = new System.Drawing.Size(610, 366);
            this.splitContainer1.SplitterDistance = 183;
            this.splitContainer1.TabIndex = 2;
            // 
            // chart_ekg
            // 
            chartArea2.AxisX.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea2.AxisX.Title = "n[-]";
            chartArea2.AxisY.IsLabelAutoFit = false;
            chartArea2.AxisY.Title = "u[-]";
            chartArea2.Name = "ChartArea1";
            this.chart_ekg.ChartAreas.Add(chartArea2);
            this.chart_ekg.Dock = System.Windows.Forms.DockStyle.Fill;
            legend2.Name = "Legend1";
            this.chart_ekg.Legends.Add(legend2);
            this.chart_ekg.Location = new System.Drawing.Point(0, 0);
            this.chart_ekg.Name = "chart_ekg";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series2.Color = System.Drawing.Color.Green;
            series2.Font = new System.Drawing.Font("Microsoft Sans Serif", 5.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            series2.Legend = "Legend1";
            series2.Name = "Series1";
            series2.SmartLabelStyle.AllowOutsidePlotArea = System.Windows.Forms.DataVisualization.Charting.LabelOutsidePlotAreaStyle.No;
            series2.SmartLabelStyle.Enabled = false;
            this.chart_ekg.Series.Add(series2);
            this.chart_ekg.Size = new System.Drawing.Size(610, 179);
            this.chart_ekg.TabIndex = 4;
            this.chart_ekg.Text = "chart2";
            // 
            // mujLog1
            // 
            this.mujLog1.Dock = System.Windows.Forms.DockStyle.Left;
            this.mujLog1.FormattingEnabled = true;
            this.mujLog1.Location = new System.Drawing.Point(0, 100);
            this.mujLog1.MaxPocet = 0;
            this.mujLog1.Name = "mujLog1";
            this.mujLog1.Size = new System.Drawing.Size(173, 366);
            this.mujLog1.TabIndex = 1;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 466);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.mujLog1);
            this.Controls.Add(this.panel1);
            this.Name = "Form1";
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart_ekg)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private Protokol.MujLog mujLog1;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.ComboBox cbPorty;
        private System.IO.Ports.SerialPort uart;
        private System.Windows.Forms.Timer timer50ms;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox_graf;
        private System.Windows.Forms.ComboBox comboBox_obnov_kmit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_pocet_bodu;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btn_run_stop;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_ekg;
    }
}
