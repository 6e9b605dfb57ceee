/*
 * Wraps the server's cari endpoints. It searches cari cards of a given kind, posts a new donor
 * together with its address, and builds blank donor and address records for a form to fill.
 * Results come back as return values, while success and error text go through the IsSuccess and
 * Message members shared with the base class, so callers read those after each await. A typical
 * flow fills the records from GetBosBagisci and GetBosAdres, then passes both to Send.
 */
using LorveRio;
using VelvoRio.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
namespace RO.Provider
{
    public class ManagerCari : BaseManager
    {
        public ManagerCari(tb_kullanici kullanici, ClsSube Sube) : base(kullanici, Sube)
        {

        }
        /// <summary>
        /// When the connectivity check or the request fails, the list starts empty and stays that
        /// way. If the server answers with Status false, IsSuccess turns false but Message keeps
        /// its earlier value.
        /// </summary>
        public async Task<List<m_tb_cari>> GetList(CaKartTip Tip, string search)
        {
            List<m_tb_cari> Data = new List<m_tb_cari>();
            await InternetKontrol(true);
            if (IsSuccess)
            {
                try
                {
                    HttpClient Client = await ClientBaglan();
                    // The search text is URL-encoded so spaces and symbols survive the query
                    // string, and the card kind is sent as the enum's integer value.
                    MobileResult Donut = JsonConvert.DeserializeObject<MobileResult>(await Client.GetStringAsync($"{ApiUrl}tellavia/getcarilist?tipi={(int)Tip}&search={WebUtility.UrlEncode(search)}"));
                    IsSuccess = Donut.Status;
                    if (Donut.Status)
                    {
                        // The payload is turned back into text and parsed a second time as the
                        // list type.
                        Data = JsonConvert.DeserializeObject<List<m_tb_cari>>(Donut.Data.ToString());
                    }
                }
                catch (Exception Hata)
                {
                    IsSuccess = false;
                    Message = Hata.Message;
                }
            }
            return Data;
        }

        /// <summary>
        /// Unlike the list methods, this does not run InternetKontrol first, so a network failure
        /// lands in the catch. Success needs both an HTTP 200 and Status true in the body.
        /// </summary>
        public async Task Send(m_tb_cari Bagisci,tb_adres Adres)
        {
            try
            {
                HttpClient Client = await ClientBaglan();
                // The anonymous object gives a JSON body with two top-level properties, Bagisci
                // and Adres.
                var Gelen = JsonConvert.SerializeObject(new { Bagisci, Adres });
                HttpResponseMessage response = await Client.PostAsync($"{ApiUrl}tellavia/bagisci-kayit", new StringContent(Gelen, Encoding.UTF8, "application/json"));
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var data = JsonConvert.DeserializeObject<MobileResult>(await response.Content.ReadAsStringAsync());
                    if (data.Status == true)
                    {
                        IsSuccess = true;
                        Message = string.Empty;
                    }
                    else
                    {
                        IsSuccess = false;
                        Message = data.Message;
                    }
                }
                else
                {
                    IsSuccess = false;
                    Message = response.StatusCode.ToString();
                }
            }
            catch (Exception hata)
            {
                IsSuccess = false;
                // The stack trace is appended here, so Message can span several lines after a
                // failed send.
                Message = hata.Message + Environment.NewLine + hata.StackTrace;
            }
        }
        /// <summary>
        /// Each call returns a fresh record with carino 0, so it has no server identity until
        /// saved. The creating user comes from App.AktifKullanici and the time comes from the
        /// device clock.
        /// </summary>
        public m_tb_cari GetBosBagisci()
        {
            m_tb_cari yeni = new m_tb_cari();
            yeni.carino = 0;
            yeni.subeno = 0;
            yeni.iptal = 0;
            yeni.durum = 0;
            yeni.kart_tip = (byte)CaKartTip.Bagisci;
            yeni.cari_tip = (byte)CariTipi.Standart;
            yeni.tc_kimlikno = "11111111111";
            yeni.alis_fiyatno = 1;
            yeni.satis_fiyatno = 3;
            yeni.flistno = -1;
            yeni.dovizno = 0;
            yeni.ihbarno = 1;
            yeni.risk_kontrol = 0;
            yeni.adres_sirano = 1;
            yeni.e_fatura = 0;
            yeni.e_irsaliye = 0;
            yeni.e_arsiv = 0;
            yeni.e_kurum = 0;
            // Each donor gets its own random web password, never one shared by every record.
            yeni.web_sifre = Guid.NewGuid().ToString("N").Substring(0, 6);
            yeni.parcali_d = 0;
            yeni.rut_gunu = 0;
            yeni.acik_hesap = 0;
            yeni.abone_bayi = 0;
            yeni.ekleyen = App.AktifKullanici.kullanicino;
            yeni.ekleme_tarih = DateTime.Now;

            yeni.vergi_no = "2222222222";
            yeni.stopaj_oran = 0;
            yeni.senaryo_fat = 1;
            yeni.senaryo_irs = 1;
            return yeni;
        }

        /// <summary>
        /// Pass a cari number to link the address to that card; the default 0 leaves refno unset.
        /// </summary>
        public tb_adres GetBosAdres(int carino = 0)
        {
            tb_adres yeni = new tb_adres();
            yeni.refno = carino;
            yeni.subeno = 0;
            yeni.tablo = (short)TabloTipi.Cari;
            yeni.sirano = 1;
            yeni.tanim = "MERKEZ";
            yeni.ulkeno = 212;
            yeni.ulke = "TUR-Turkey";
            yeni.telefon_cep = "05";
            return yeni;
        }
    }
}
