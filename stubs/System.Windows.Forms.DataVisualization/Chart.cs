// Zastupuje graf System.Windows.Forms.DataVisualization.Charting.Chart: Mono ho ma jen neimplementovany.
// Obsahuje jen typy a cleny, ktere vola Form1; kazda zapnuta rada se kresli jako jedna cara pres cely graf.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum AxisEnabled { Auto, True, False }

    public enum SeriesChartType { FastLine }

    public enum LabelOutsidePlotAreaStyle { Yes, No, Partial }

    /// <summary>
    /// Osa oblasti grafu
    /// </summary>
    public class Axis
    {
        public AxisEnabled Enabled { get; set; }
        public string Title { get; set; }
        public bool IsLabelAutoFit { get; set; }
    }

    /// <summary>
    /// Oblast grafu s osami X a Y
    /// </summary>
    public class ChartArea
    {
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    /// <summary>
    /// Legenda grafu
    /// </summary>
    public class Legend
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Nastaveni popisku rady
    /// </summary>
    public class SmartLabelStyle
    {
        public bool Enabled { get; set; }
        public LabelOutsidePlotAreaStyle AllowOutsidePlotArea { get; set; }
    }

    /// <summary>
    /// Body rady; kazda zmena prekresli graf
    /// </summary>
    public class DataPointCollection : Collection<double>
    {
        private Series rada;

        internal DataPointCollection(Series rada)
        {
            this.rada = rada;
        }

        /// <summary>
        /// This AddY returns nothing. The library's AddY(double) returns the index of the added
        /// point.
        /// </summary>
        public void AddY(double y)
        {
            Add(y);
        }

        protected override void InsertItem(int index, double item)
        {
            base.InsertItem(index, item);
            rada.Prekresli();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            rada.Prekresli();
        }
    }

    /// <summary>
    /// Jedna rada bodu grafu
    /// </summary>
    public class Series
    {
        private bool enabled = true;
        internal Chart Graf;

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public string LegendText { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; }
        public Font Font { get; set; }
        public SmartLabelStyle SmartLabelStyle { get; } = new SmartLabelStyle();
        /// <summary>
        /// Points holds plain double Y values here. The library's collection holds DataPoint
        /// objects.
        /// </summary>
        public DataPointCollection Points { get; }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Prekresli(); }
        }

        internal void Prekresli()
        {
            if (Graf != null) Graf.Invalidate();
        }
    }

    /// <summary>
    /// Rady grafu, i podle jmena
    /// </summary>
    public class SeriesCollection : Collection<Series>
    {
        private Chart graf;

        internal SeriesCollection(Chart graf)
        {
            this.graf = graf;
        }

        public Series this[string name]
        {
            // An unknown name throws InvalidOperationException from First here. The library throws
            // ArgumentException.
            get { return this.First(s => s.Name == name); }
        }

        public Series Add(string name)
        {
            Series rada = new Series { Name = name };
            Add(rada);
            return rada;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Graf = graf;
            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// Graf, ktery kresli zapnute rady jako cary se spolecnym meritkem
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] Paleta = { Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10) };

        public Chart()
        {
            Series = new SeriesCollection(this);
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();
        public List<Legend> Legends { get; } = new List<Legend>();
        public SeriesCollection Series { get; }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>
        /// Chart areas, axes, legends and chart type are ignored here. Each enabled series with at
        /// least two points is drawn as a line across the whole control on one shared Y scale. The
        /// library lays out axes inside chart areas instead.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            List<Series> kreslene = Series.Where(s => s.Enabled && s.Points.Count > 1).ToList();
            if (kreslene.Count == 0) return;

            double min = kreslene.Min(s => s.Points.Min());
            double max = Math.Max(kreslene.Max(s => s.Points.Max()), min + 1);
            for (int i = 0; i < kreslene.Count; i++)
            {
                Series rada = kreslene[i];
                Color barva = rada.Color.IsEmpty ? Paleta[Series.IndexOf(rada) % Paleta.Length] : rada.Color;
                PointF[] body = rada.Points.Select((y, n) => new PointF(
                    n * (Width - 1f) / (rada.Points.Count - 1),
                    (float)((max - y) / (max - min) * (Height - 1)))).ToArray();
                using (Pen pero = new Pen(barva))
                    e.Graphics.DrawLines(pero, body);
                using (Brush stetec = new SolidBrush(barva))
                    e.Graphics.DrawString(rada.LegendText ?? rada.Name, Font, stetec, Width - 60, 5 + 15 * i);
            }
        }
    }
}
