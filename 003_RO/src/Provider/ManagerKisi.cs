/*
 * Looks up a person by identity number on the server and builds blank person, address, application
 * and identity records for new entries. Get follows the same steps as the other managers:
 * InternetKontrol, then a GET whose MobileResult envelope decides IsSuccess, with exceptions
 * reported through Message.
 */
using LorveRio;
using VelvoRio.Models;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using VelvoRio.Modelss;

namespace RO.Provider
{
    public class ManagerKisi : BaseManager
    {
        public ManagerKisi(tb_kullanici kullanici, ClsSube Sube) : base(kullanici, Sube)
        {
        }
        /// <summary>
        /// The result starts as a new MELVEVAN and is returned unchanged when the lookup fails, so
        /// callers must check IsSuccess to tell a failure from a blank result.
        /// </summary>
        public async Task<MELVEVAN> Get(string tc)
        {
            MELVEVAN Data = new MELVEVAN();
            await InternetKontrol(true);
            if (IsSuccess)
            {
                try
                {
                    var Client = await ClientBaglan();
                    MobileResult Donut = JsonConvert.DeserializeObject<MobileResult>(await Client.GetStringAsync(ApiUrl + "tellavia/getkisi?tc=" + tc));
                    IsSuccess = Donut.Status;
                    if (Donut.Status)
                    {
                        Data = JsonConvert.DeserializeObject<MELVEVAN>(Donut.Data.StrX());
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
        /// kisino and carino 0 mark a person not yet saved, and ekleyen comes from
        /// App.AktifKullanici.
        /// </summary>
        public IRKisiTb GetBosKisi()
        {
            IRKisiTb yeni = new IRKisiTb();
            yeni.kisino = 0;
            yeni.carino = 0;
            yeni.iptal = 0;
            yeni.durum = 0;
            yeni.kart_tip = 0;
            yeni.tc_kimlikno = "";
            yeni.adres_sirano = 1;
            yeni.ekleyen = App.AktifKullanici.kullanicino;
            yeni.ekleme_tarih = DateTime.Now;
            return yeni;
        }
        /// <summary>
        /// refno is the number of the record the address belongs to. Unlike the cari address
        /// builder, this one has no default, and it tags the address with the basvuru table type.
        /// </summary>
        public IRAdresTb GetBosAdres(int refno)
        {
            IRAdresTb yeni = new IRAdresTb();
            yeni.refno = refno;
            yeni.ulkeno = 212;
            yeni.tablo = (short)TabloTipi.basvuru;
            yeni.ulke = "TUR-TURKEY";
            yeni.sirano = 1;
            yeni.telefon_cep = "";
            yeni.tanim = "Başvuru Adres";
            return yeni;
        }
        public IRBasvuruTb GetBosBasvuru()
        {
            IRBasvuruTb yeni = new IRBasvuruTb();
            yeni.kisino = 0;
            yeni.basvuruno = 0;
            yeni.b_nedeni = "";
            yeni.kilit = 0;
            yeni.tarih = DateTime.Now;
            yeni.b_nedeni = "";
            yeni.b_aciklama = "";
            yeni.acil_drm = 0;
            return yeni;
        }

        /// <summary>
        /// Only ulkeno is set; every other field keeps its type default.
        /// </summary>
        public XIRKimlikTb GetBosKimlik()
        {
            XIRKimlikTb yeni = new XIRKimlikTb();
            yeni.ulkeno = 212;
            return yeni;
        }
    }
}
