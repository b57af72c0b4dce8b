/*
 * Parses one semicolon-separated text line into a sequence number and four integer values, which
 * read-only properties expose for display. The constructor does all the parsing, and nothing
 * changes the fields afterwards. ToString renders the number with the first three values.
 */
using System;
using System.ComponentModel;

namespace cv7
{
    /// <summary>
    /// Třída vyjadřující paket přicházející ze serial-portu
    /// </summary>
    public class cv5data:IFormattable
    {
        /// <summary>
        /// poradove cislo paketu
        /// </summary>
        private int poradi=-1;

        /// <summary>
        /// poradove cislo paketu
        /// </summary>
        [DisplayName("Data")]
        public int pPoradi { get { return poradi; } }


        /// <summary>
        /// Namerene hondnoty  x,y,z a pila
        /// </summary>
        private int[] data = new int[4];

        /// <summary>
        ///oddelovac pro obsluhu line
        /// </summary>
        private char[] oddel = new char[] { ';', };


        /// <summary>
        /// Vychozi
        /// </summary>
        /// <param name="Line">Data ze serial-portu</param>
        public cv5data(string Line)
        {
            // Splitting on semicolons puts the sequence number in field 0 and the four values in
            // fields 1 to 4.
            string[] d = Line.Split(oddel);

            if (d.Length>0)
                if (int.TryParse(d[0], out poradi) == false) poradi = 0;
            for (int i = 0; i < data.Length; i++)
            {
                // Fields missing from a short line become 0, so "5;10" yields the values 10, 0, 0,
                // 0.
                if (d.Length >  i + 1)
                {
                    // A field that is not an integer is stored as 0.
                    if (int.TryParse(d[ i + 1], out data[i]) == false) data[i] = 0;
                    // Readings above 2048 wrap to negative numbers, so 4000 becomes -96.
                    if (data[i] > 2048)  data[i]=data[i]-4096;
                }
                else data[i] = 0;
			}

        }

        [DisplayName("Accel X")]
        public int valX { get { return data[0]; } }

        [DisplayName("Accel Y")]
        public int valY { get { return data[1]; } }

        [DisplayName("Accel Z")]
        public int valZ { get { return data[2]; } }

        [DisplayName("Pila")]
        public int Pila { get { return data[3]; } }


        public string ToString(string format, IFormatProvider formatProvider)
        {
            // The passed format is replaced, so the line "7;1;2;3;4" always prints as "7 : 1 2 3".
            format = "{0} : {1} {2} {3}";
            return string.Format(format, poradi, data[0], data[1], data[2]);
        }
        #region IFormattable Members

        public override string ToString()
        {
            return ToString(null, null);
        }
        #endregion


    }
}
