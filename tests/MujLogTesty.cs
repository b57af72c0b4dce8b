/*
 * Checks how MujLog formats lines with a time prefix, trims them to MaxPocet and places new lines
 * at the bottom or top.
 */
using System.Linq;
using Protokol;
using Xunit;

namespace cv10_seriak.Tests
{
    public class MujLogTesty
    {
        /// <summary>
        /// Radky s casem, MaxPocet drzi nejvic tolik radku (0 = bez omezeni), AddToTop dava nove nahoru
        /// </summary>
        [Fact]
        public void Add_DrziMaxPocetAPoradi()
        {
            MujLog log = new MujLog();
            foreach (string t in new[] { "a", "b", "c", "d" }) log.Add(t);
            Assert.Equal(4, log.Items.Count);
            Assert.Matches(@"^\d\d:\d\d:\d\d\.\d\d - a$", (string)log.Items[0]);

            log.MaxPocet = 3;
            log.Add("e");
            // With MaxPocet set to 3, a fifth line drops the oldest ones, a and b.
            Assert.Equal(new[] { "c", "d", "e" }, log.Items.Cast<string>().Select(s => s.Substring(14)));

            log.AddToTop = true;
            log.Add("f");
            // A line added at the top trims from the bottom, so e is dropped, not c.
            Assert.Equal(new[] { "f", "c", "d" }, log.Items.Cast<string>().Select(s => s.Substring(14)));
        }
    }
}
