/*
 * Holds one report line: a reference, title, total, debit, credit, date text and type, with
 * TotalN2 giving Total as two-decimal text.
 */
using VelvoRio.Modelss;

namespace VelvoRio.Models
{
    public class ClsRapor
    {
        public string Arefno { get; set; }
        public string Title { get; set; }

        public double Total { get; set; }

        public double Borc { get; set; }


        public double Alacak { get; set; }

        public string Tarih { get; set; }
        public string Tip { get; set; }
        /// <summary>
        /// Total is passed through ConvertF1.DblX and formatted with N2 in the current culture.
        /// </summary>
        public string TotalN2 { get => ConvertF1.DblX(Total).ToString("N2"); }

    }
}
