using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using VelvoRio.Models;
using VelvoRio.Models.YaziciModels;
using VelvoRio.Modelss;
using Xamarin.Forms;

namespace VelvoRio.RServices.YaziciIslem
{
    /// <summary>
    /// Lays a receipt filled by ConvertF1.Fill out as text from its design template (.frz in
    /// VallavexAppL.FrzLocation) and sends it to the chosen printer. The template format is
    /// described in the README.
    /// </summary>
    public class FisHazirla
    {
        /// <summary>
        /// Returns "" once the page is printed, otherwise the message to show.
        /// </summary>
        public async Task<string> Yazdir(MdlAktarimRapor rapor)
        {
            if (VallavexAppL.Bluet == null || !VallavexAppL.Bluet.YaziciVarYok)
                return "Yazıcı Seçilmedi.";
            if (rapor._Bas == null)
                return "Fiş Bilgileri Hazırlanamadı.";
            // Donations come in, aid goes out.
            var tipi = (FisTip)rapor._bas.tipi.IntX();
            string dosya = (tipi == FisTip.TellaviaNYardim || tipi == FisTip.TellaviaAYardim ? "CikisFisi" : "GirisFisi") + ".frz";
            if (!File.Exists(VallavexAppL.FrzLocation + dosya))
                return dosya + " Tasarımı Bulunamadı. Tasarımları İndiriniz.";

            List<Ozellik> alanlar = Oku(VallavexAppL.FrzLocation + dosya);
            string sayfa = Diz(alanlar, rapor, out int satir);
            return await DependencyService.Get<IPrintService>().PrintTxtFile(satir, sayfa);
        }

        static List<Ozellik> Oku(string yol)
        {
            var alanlar = new List<Ozellik>();
            foreach (var satir in File.ReadAllLines(yol))
            {
                var p = satir.Split(';');
                if (p.Length < 9 || satir.StartsWith("#"))
                    continue;
                alanlar.Add(new Ozellik(p[0], p[1], p[2].IntX(), p[3].IntX(), p[4].IntX(), p[5], p[6], p[7], p[8].Trim() == "1", 0));
            }
            return alanlar;
        }

        /// <summary>
        /// Det fields are repeated once per line, each repeat as many rows lower as the detail band
        /// is high; fields below the band move down with it. A receipt without stock lines (cash)
        /// has no detail table and prints no band.
        /// </summary>
        static string Diz(List<Ozellik> alanlar, MdlAktarimRapor rapor, out int satir)
        {
            var det = alanlar.Where(x => x.Alan.StartsWith("Det.")).ToList();
            int bandBas = det.Any() ? det.Min(x => x.Ust) : 0;
            int bandYuk = det.Any() ? det.Max(x => x.Ust) - bandBas + 1 : 0;
            var satirlar = rapor._Det?.Rows.Cast<DataRow>().ToList() ?? new List<DataRow>();
            int kayma = bandYuk * (satirlar.Count - 1);
            var yerler = new List<Tuple<int, int, int, string>>();

            for (int i = 0; i < satirlar.Count; i++)
                foreach (var a in det)
                {
                    object deger = Sutun(satirlar[i], a.Alan.Substring(4));
                    if (a.Topla)
                        a.Toplam += deger.DblX();
                    yerler.Add(Tuple.Create(a.Ust + i * bandYuk, a.Sol, a.Gen, Yaz(a, deger)));
                }
            foreach (var a in alanlar.Except(det))
            {
                object deger = a.Deger;
                if (a.Alan.StartsWith("Car."))
                    deger = Sutun(rapor._Car.Rows[0], a.Alan.Substring(4));
                else if (a.Alan.StartsWith("Bas."))
                    deger = Sutun(rapor._Bas.Rows[0], a.Alan.Substring(4));
                else if (a.Alan.StartsWith("Toplam."))
                    deger = det.Where(x => x.Adi == a.Alan.Substring(7)).Sum(x => x.Toplam);
                yerler.Add(Tuple.Create(det.Any() && a.Ust >= bandBas + bandYuk ? a.Ust + kayma : a.Ust, a.Sol, a.Gen, Yaz(a, deger)));
            }

            satir = yerler.Any() ? yerler.Max(x => x.Item1) + 1 : 0;
            int genislik = yerler.Any() ? yerler.Max(x => x.Item2 + x.Item3) : 0;
            var sayfa = Enumerable.Range(0, satir).Select(x => new string(' ', genislik).ToCharArray()).ToArray();
            foreach (var y in yerler)
                y.Item4.CopyTo(0, sayfa[y.Item1], y.Item2, y.Item4.Length);
            return string.Join(Environment.NewLine, sayfa.Select(x => new string(x).TrimEnd()));
        }

        static object Sutun(DataRow row, string sutun)
        {
            return row.Table.Columns.Contains(sutun) && row[sutun] != DBNull.Value ? row[sutun] : "";
        }

        /// <summary>
        /// The value in the field's format, cut to its width and aligned in it.
        /// </summary>
        static string Yaz(Ozellik a, object deger)
        {
            string metin = deger is IFormattable f && !string.IsNullOrEmpty(a.Duzen) ? f.ToString(a.Duzen, null) : deger.StrX();
            if (metin.Length > a.Gen)
                metin = metin.Substring(0, a.Gen);
            switch (a.Hiza)
            {
                case "Sag":
                    return metin.PadLeft(a.Gen);
                case "Orta":
                    return metin.PadLeft((a.Gen + metin.Length) / 2).PadRight(a.Gen);
                default:
                    return metin.PadRight(a.Gen);
            }
        }
    }
}
