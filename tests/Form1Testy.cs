using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Protokol;
using Xunit;

namespace cv10_seriak.Tests
{
    public class Form1Testy
    {
        /// <summary>
        /// Najde ovladaci prvek okna podle jmena
        /// </summary>
        static T Najdi<T>(Form okno, string jmeno) where T : Control
        {
            return (T)okno.Controls.Find(jmeno, true).Single();
        }

        /// <summary>
        /// Job 1: Load zapise start do logu, naplni obe komba a rady grafu
        /// </summary>
        [Fact]
        public void Start_NaplniLogKombaAGrafy()
        {
            using (Form1 okno = new Form1())
            {
                okno.Show();
                string[] log = Najdi<MujLog>(okno, "mujLog1").Items.Cast<string>().ToArray();
                Assert.EndsWith("Start App", log[0]);
                Assert.EndsWith("Auto Scan", log[2]);
                Assert.Equal(new[] { "5", "10", "25", "50" }, Najdi<ComboBox>(okno, "comboBox_obnov_kmit").Items.Cast<string>());
                Assert.Equal(new[] { "512", "1024", "2048" }, Najdi<ComboBox>(okno, "comboBox_pocet_bodu").Items.Cast<string>());
                Assert.Equal(new[] { "gX", "gY", "gZ" }, Najdi<Chart>(okno, "chart1").Series.Select(s => s.LegendText));
                Assert.Equal("EKG", Najdi<Chart>(okno, "chart_ekg").Series.Single().LegendText);
            }
        }
    }
}
