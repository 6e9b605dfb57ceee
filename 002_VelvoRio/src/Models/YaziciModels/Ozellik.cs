/*
 * Mutable record of eight descriptive fields plus a running-total pair, Topla and Toplam. It can
 * be built empty or from every value at once. No member checks or links its values, so any rules
 * about them are left to the code that reads them.
 */
namespace VelvoRio.Models.YaziciModels
{
    class Ozellik
    {
        public string Adi { get; set; }
        public string Alan { get; set; }
        public int Sol { get; set; }
        public int Ust { get; set; }
        public int Gen { get; set; }
        public string Hiza { get; set; }
        public string Duzen { get; set; }
        public string Deger { get; set; }

        public bool Topla { get; set; }
        public double Toplam { get; set; }


        /// <summary>
        /// Sets every string to empty, every number to zero and Topla to false, so no property
        /// starts null.
        /// </summary>
        public Ozellik()
        {
            Adi = "";
            Alan = "";
            Sol = 0;
            Ust = 0;
            Gen = 0;
            Hiza = "";
            Duzen = "";
            Deger = "";

            Toplam = 0;
            Topla = false;
        }

        /// <summary>
        /// Copies each argument into its property unchanged, with no validation, so null strings
        /// stay null.
        /// </summary>
        public Ozellik(string adi, string alan, int sol, int ust, int gen, string hiza, string duzen, string deger
            , bool topla, double toplam)
        {
            Adi = adi;
            Alan = alan;
            Sol = sol;
            Ust = ust;
            Gen = gen;
            Hiza = hiza;
            Duzen = duzen;
            Deger = deger;

            Topla = topla;
            Toplam = toplam;
        }
    }
}
