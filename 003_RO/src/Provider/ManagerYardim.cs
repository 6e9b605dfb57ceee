/*
 * Talks to a remote API under the tellavia path. It fetches a transfer report by slip type and
 * number, and it records an aid slip made of a header row, detail rows and the person, address,
 * identity and application records. The stock-list Send builds detail rows from GetBaslik defaults
 * and totals them into the header. It then passes everything to the list Send, which posts the
 * JSON body wrapped in YardimKayitIstek and returns the slip number. Each call reports its outcome
 * through the inherited IsSuccess and Message instead of throwing, so callers must check IsSuccess
 * after each await.
 */
using Newtonsoft.Json;
using LorveRio;
using RO;
using VelvoRio.Models;
using VelvoRio.Modelss;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace RO.Provider
{
    /// <summary>
    /// Keeps the user and branch given to the base class; GetBaslik reads Sube for the POS number
    /// and Kullanici for the adding user.
    /// </summary>
    class ManagerYardim : BaseManager
    {
        public ManagerYardim(tb_kullanici kullanici, ClsSube Sube) : base(kullanici, Sube)
        {

        }




        /// <summary>
        /// Sends the request only when InternetKontrol leaves IsSuccess true. Otherwise it returns
        /// a fresh empty report, and this method does not set Message.
        /// </summary>
        public async Task<MdlAktarimRapor> Get(FisTip Tipi, int? fisno)
        {
            MdlAktarimRapor Data = new MdlAktarimRapor();
            await InternetKontrol(true);
            if (IsSuccess)
            {
                try
                {
                    HttpClient client = await ClientBaglan();
                    // The query sends the numeric type. A null fisno leaves the fisno parameter empty.
                    var dataObjects = await client.GetStringAsync(string.Format("{0}tellavia/get?tipi={1}&fisno={2}", ApiUrl,(int)Tipi,fisno));
                    MobileResult result = JsonConvert.DeserializeObject<MobileResult>(dataObjects);
                    // IsSuccess follows the server's Status even when the HTTP call itself worked.
                    // On true, the envelope's Data is turned back into JSON text by ToString and
                    // parsed as the report.
                    IsSuccess = result.Status;
                    if (result.Status)
                        Data = JsonConvert.DeserializeObject<MdlAktarimRapor>(result.Data.ToString());
                    else
                        Message = result.Message;
                }
                catch (Exception ex)
                {
                    // Network and parse errors end here, so the caller gets the empty report
                    // created at the start, with the exception text in Message.
                    IsSuccess = false;
                    Message = ex.Message;
                }
            }
            return Data;
        }




        /// <summary>
        /// Returns only the detail rows, not the header, each stamped with the slip number from the
        /// server. Baslik is changed in place and must already carry tipi, tarih, carino and
        /// belge_no, because every row copies them.
        /// </summary>
        public async Task<List<m_te_fis_detay>> Send(IRKisiTb Kisi, IRAdresTb Adres, IRKimlikTb Kimlik, IRBasvuruTb Basvuru, m_te_fis_detay Baslik, List<m_tb_stok> StokListe)
        {
            List<m_te_fis_detay> Detay = new List<m_te_fis_detay>();
            // One upper-case GUID links the header and every detail line. Each line's own GUID
            // from GetBaslik is overwritten with it in the loop below.
            var ettn = Guid.NewGuid().ToString().ToUpper();
            Baslik.ettn_no = ettn;
            Baslik.belge_tip = 9;
            Baslik.ettn_no = ettn;
            Baslik.fis_not = "";
            Baslik.dr_tip = 0x0A;
            Baslik.ia_tip = 0x00;
            Baslik.gc_tip = 0x01;
            Baslik.miktar = 0;
            Baslik.bfiyat = 0;
            Baslik.btutar = 0;
            Baslik.pesin = 3;
            Baslik.yz_tip = 1;
            foreach (var x in StokListe)
            {
                // Each row starts from GetBaslik defaults (today's date, POS number, adding user).
                // It then takes type, date, account and document number from the header, and
                // quantity, unit, price and VAT rate from the stock item.
                m_te_fis_detay satir = GetBaslik();
                satir.tipi = Baslik.tipi;
                satir.tarih = Baslik.tarih;
                satir.carino = Baslik.carino;
                satir.stokno = x.stokno;
                satir.barkodu = "";
                satir.belge_tip = 9;
                satir.belge_seri = "";
                satir.belge_no = Baslik.belge_no;
                satir.ettn_no = Baslik.ettn_no;
                satir.aciklama = x.stok_adi;
                satir.fis_not = "";
                satir.dr_tip = 0x00;
                satir.ia_tip = 0x00;
                satir.gc_tip = 0x01;
                satir.miktar = x.miktar;
                satir.birimno = x.birimno;
                satir.katsayi = x.katsayi;
                satir.katsayi2 = x.katsayi2;
                satir.fiyatno = x.fiyatno;
                satir.bfiyat = x.n_satis_fiyat;
                satir.btutar = x.btutar;
                satir.kdv_orn = x.kdv;
                satir.net_tutar = x.btutar;
                satir.pesin = 3;
                satir.kayit = 1;
                satir.yz_tip = 1;
                // Runs after the row's amounts are filled, so the header totals below that sum
                // Detay see each row as this call leaves it.
                satir.IskontoHesapla(1, true);
                Detay.Add(satir);
            }
            // All totals take the sum of the lines' btutar. For example, items of 10 and 15 give
            // 25 in tutar, ara_tutar, net_tutar and the isk fields. tutar and ara_tutar sum Detay,
            // after IskontoHesapla has run, while the rest sum StokListe.
            Baslik.tutar = Detay.Sum(x => x.btutar);
            Baslik.isk_1 = StokListe.Sum(x => x.btutar);
            Baslik.isk_g1 = StokListe.Sum(x => x.btutar);
            Baslik.isk_g2 = StokListe.Sum(x => x.btutar);
            Baslik.ara_tutar = Detay.Sum(x => x.btutar);
            Baslik.net_tutar = StokListe.Sum(x => x.btutar);
            List<m_te_fis_detay> liste = new List<m_te_fis_detay>();
            foreach (var x in Detay)
            {
                liste.Add(x);
            }
            // The header goes last, after every detail row; the two-row Send overload puts it
            // first instead.
            liste.Add(Baslik);
            // The identity record takes the four location numbers ulkeno, ilceno, semtno and
            // mahalleno from the address, cast to short?, before both are sent.
            Kimlik.ulkeno = (short?)Adres.ulkeno;
            Kimlik.ilceno = (short?)Adres.ilceno;
            Kimlik.semtno = (short?)Adres.semtno;
            Kimlik.mahalleno = (short?)Adres.mahalleno;
            var fisno = await Send(Kisi, Adres, Kimlik, Basvuru, liste);
            // A failed post returns 0, so every row then carries fisno 0; callers should check
            // IsSuccess rather than the row numbers.
            Detay.ForEach(x => x.fisno = fisno);
            return Detay;
        }

        /// <summary>
        /// Posts all rows plus the four records and returns the server's slip number, or 0 on any
        /// failure. Unlike Get, it does not call InternetKontrol first.
        /// </summary>
        public async Task<int> Send(IRKisiTb Kisi, IRAdresTb Adres, IRKimlikTb Kimlik, IRBasvuruTb Basvuru, List<m_te_fis_detay> Data)
        {
            int fisno = 0;
            try
            {
                HttpClient Client = await ClientBaglan();
                // The body nests the rows under Olay and the records under Kisi, Bsv, Adrs and
                // Kmlk. Note that the constructor takes Basvuru before Adres, unlike this method's
                // parameters.
                var jsonContent = JsonConvert.SerializeObject(new YardimKayitIstek<List<m_te_fis_detay>, IRKisiTb, IRBasvuruTb, IRAdresTb, IRKimlikTb>(Data, Kisi, Basvuru, Adres, Kimlik));
                HttpResponseMessage response = await Client.PostAsync(ApiUrl + "tellavia/yardim_kayit", new StringContent(jsonContent, Encoding.UTF8, "application/json"));
                // Any status other than 200, even another 2xx, counts as failure. Message then
                // holds the enum name, for example InternalServerError for a 500.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    MobileResult result = JsonConvert.DeserializeObject<MobileResult>(await response.Content.ReadAsStringAsync());
                    if (result.Status)
                    {
                        // The slip number is read from the envelope's Data through IntX.
                        fisno = result.Data.IntX();
                        IsSuccess = true;
                        Message = string.Empty;
                    }
                    else
                    {
                        IsSuccess = false;
                        Message = result.Message;
                    }
                }
                else
                {
                    IsSuccess = false;
                    Message = response.StatusCode.ToString();
                }
            }
            catch (Exception ex)
            {
                IsSuccess = false;
                // The stack trace is appended after a line break, so Message can span many lines.
                Message = ex.Message                    + Environment.NewLine                    + ex.StackTrace;
            }
            return fisno;
        }




        /// <summary>
        /// Sends a two-row slip. The header first takes belge_no, belge_tip and stokno from the
        /// single row and goes first in the list, then the row follows. Baslik is changed in place.
        /// </summary>
        public async Task<int> Send(IRKisiTb Kisi, IRAdresTb Adres, IRKimlikTb Kimlik, IRBasvuruTb Basvuru, m_te_fis_detay Baslik, m_te_fis_detay Data)
        {
            Baslik.belge_no = Data.belge_no;
            Baslik.belge_tip = Data.belge_tip;
            Baslik.stokno = Data.stokno;
            var List = new List<m_te_fis_detay>() { Baslik, Data };
            return await Send(Kisi, Adres, Kimlik, Basvuru, List);
        }

        /// <summary>
        /// Builds a row with every amount, rate and discount at zero and its own upper-case GUID;
        /// the stock-list Send replaces that GUID with the shared one.
        /// </summary>
        public m_te_fis_detay GetBaslik()
        {
            var model = new m_te_fis_detay();
            model.posno = Sube.PosNo.IntX();
            // tarih comes from today's date as yyyy-MM-dd text, while ekleme_tarih below keeps the
            // full current time.
            model.tarih = DateTime.Today.ToString("yyyy-MM-dd").DtmX();
            model.aktarim = 0;
            model.entegre = 0;
            model.carino = 0;
            model.bankano = null;
            model.subeno = 0;
            model.kasano = null;
            model.depono = 0;
            model.xdepono = null;
            model.saticino = 0;
            model.barkodu = "";
            model.seri_kodu = "";
            model.belge_tip = 0;
            model.ettn_no = Guid.NewGuid().ToString().ToUpper();
            model.aciklama = "";
            model.dr_tip = 0x0A;
            model.ia_tip = 0x00;
            model.gc_tip = 0x01;
            model.miktar = 0;
            model.bfiyat = 0;
            model.btutar = 0;
            model.tutar = 0;
            model.kdv_tip = 0x00;
            model.kdv_orn = 0;
            model.isk_1 = 0;
            model.isk_2 = 0;
            model.isk_3 = 0;
            model.isk_4 = 0;
            model.isk_5 = 0;
            model.isk_g1 = 0;
            model.isk_g2 = 0;
            model.isk_g3 = 0;
            model.isk_g4 = 0;
            model.isk_g5 = 0;
            model.isk_tutar_1 = 0;
            model.isk_tutar_2 = 0;
            model.isk_tutar_3 = 0;
            model.isk_tutar_4 = 0;
            model.isk_tutar_5 = 0;
            model.isk_tutar_g1 = 0;
            model.isk_tutar_g2 = 0;
            model.isk_tutar_g3 = 0;
            model.isk_tutar_g4 = 0;
            model.isk_tutar_g5 = 0;
            model.isk_tutar = 0;
            model.isk_tutar_g = 0;
            model.ara_tutar = 0;
            model.kdv_tutar = 0;
            model.net_fiyat = 0;
            model.dovizno = 0;
            model.ekleyen = Kullanici.kullanicino;
            model.ekleme_tarih = DateTime.Now;
            model.pesin = 0;
            model.kayit = 1;
            model.yz_tip = 0;
            model.otv_orn = 0;
            model.otv_tutar = 0;
            model.stp_orn = 0;
            model.stp_tutar = 0;
            model.tev_orn = 0;
            model.tev_tutar = 0;
            model.sip_fisno = 0;
            model.sip_sirano = 0;
            model.dkur = 0;
            model.dfiyat = 0;
            model.sgk_orn = 0;
            model.sgk_tutar = 0;
            model.bor_orn = 0;
            model.bor_tutar = 0;
            model.isk_tip = 0;
            return model;
        }
    }




    /// <summary>
    /// Generic envelope for the yardim_kayit body. With Newtonsoft's default naming the JSON keys
    /// are the property names Olay, Kisi, Bsv, Adrs and Kmlk, so renaming a property changes what
    /// the server receives.
    /// </summary>
    internal class YardimKayitIstek<T, B, C, D, E>
    {
        public YardimKayitIstek(T Data, B Kisi, C Basvuru, D Adres, E Kimlik)
        {
            this.Olay = Data;
            this.Kisi = Kisi;
            this.Bsv = Basvuru;
            this.Adrs = Adres;
            this.Kmlk = Kimlik;
        }
        public T Olay { get; set; }
        public B Kisi { get; set; }
        public C Bsv { get; set; }
        public D Adrs { get; set; }
        public E Kmlk { get; set; }
    }
}
