using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Protokol
{
    /// <summary>
    /// Zobrazeni casu do Logu
    /// </summary>
    public class MujLog : ListBox
    {
        /// <summary>
        /// Pocet zobrazenych zaznamu
        /// </summary>
        private int maxPocet;

        /// <summary>
        /// true nove zaznamy se pridavaji nahoru Log.Top
        /// </summary>
        private bool addToTop;

        #region Pocet zaznamu
        /// <summary>
        /// pocet zobrazenych zaznamu
        /// </summary>
        [Category("Moje vlastnosti")]
        [Description("Max. počet zobrazených záznamů")]
        public int MaxPocet
        {
            get
            {
                return maxPocet;
            }
            set
            {
                maxPocet = value;
            }
        }
        #endregion

        #region kam se pridavaji nove zaznamy ?
        /// <summary>
        /// true nove zaznamy se pridavaji nahoru Log.Top
        /// </summary>
        [DefaultValue(false)]
        [Category("Moje vlastnosti")]
        [Description("Kam se pridavaji nove zaznamy ?")]
        public bool AddToTop
        {
            get
            {
                return addToTop;
            }
            set
            {
                addToTop = value;
            }
        }
        #endregion

        /// <summary>
        /// Uzel pro pridani zpravy
        /// </summary>
        public void Add(string txt)
        {
            // ff gives hundredths, so 14:05:09.376 with "start" becomes "14:05:09.37 - start".
            string t = string.Format("{0:HH:mm:ss.ff} - {1}", DateTime.Now, txt);
            if (AddToTop == true)
            {
                // MaxPocet of zero or less means no limit on entries.
                if (MaxPocet > 0)
                {
                    // Trims before inserting, so with MaxPocet 3 and 3 entries one is removed and
                    // the count stays 3.
                    while (Items.Count >= MaxPocet)
                        Items.RemoveAt(Items.Count - 1);
                };
                Items.Insert(0, t);
            }
            else
            {
                if (MaxPocet > 0)
                {
                    // Index 0 holds the oldest entry when appending at the bottom.
                    while (Items.Count >= MaxPocet)
                        Items.RemoveAt(0);
                }
                Items.Add(t);
                // Selecting the new last entry scrolls it into view; clearing afterwards leaves
                // nothing highlighted.
                SelectedIndex = Items.Count - 1;
                SelectedIndex = -1;
            }
        }
    }
}
