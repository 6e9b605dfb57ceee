/*
 * Exchanges `m_te_fis_detay` rows with the server. `GetList` and `Get` verify the server through
 * `InternetKontrol`, then GET and unwrap the `MobileResult` `Data` field. The `Send` overloads
 * skip that check. They build a row list, and the plain-list and `Kisi` overloads POST it as JSON
 * and return the server's fisno, or 0 on failure. `Send(Baslik, StokListe)` turns each stock item
 * into a detail row through `GetBaslik`, fills the header's totals, and posts the details followed
 * by the header. It then stamps the returned fisno onto the details. Outcomes are reported through
 * the inherited `IsSuccess` and `Message`.
 */
using Newtonsoft.Json;
using LorveRio;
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
	internal class ManagerBagis : BaseManager
	{
		public ManagerBagis(tb_kullanici kullanici, ClsSube Sube) : base(kullanici, Sube)
		{

		}
		public async Task<List<m_te_fis_detay>> GetList(FisTip Tipi)
		{
			List<m_te_fis_detay> Data = new List<m_te_fis_detay>();
			await InternetKontrol(true);
			if (IsSuccess)
			{
				try
				{
					// The pesin parameter is `(int)EvrakOdemePesin.Pesin` only for
					// `FisTip.TellaviaNYardim`, and -1 for every other type.
					string s = string.Format("{0}tellavia/getlist?tipi={1}&pesin={2}", ApiUrl, (int)Tipi, Tipi == FisTip.TellaviaNYardim ? (int)EvrakOdemePesin.Pesin : -1);

					var Result = await (await ClientBaglan()).GetStringAsync(s);
					var MobilRes = JsonConvert.DeserializeObject<MobileResult>(Result);
					// When `Status` is false the empty list is returned and `Message` is not
					// updated, unlike `Get`, which copies the server message.
					if (IsSuccess = MobilRes.Status)
					{
						Data = JsonConvert.DeserializeObject<List<m_te_fis_detay>>(MobilRes.Data.ToString());
					}
				}
				catch (Exception ex)
				{
					IsSuccess = false;
					Message = ex.Message;
				}
			}
			return Data;
		}
		public async Task<MdlAktarimRapor> Get(FisTip Tipi, int? fisno)
		{
			MdlAktarimRapor Data = new MdlAktarimRapor();
			await InternetKontrol(true);
			if (IsSuccess)
			{
				try
				{
					// A null `fisno` is formatted by `string.Format` as an empty string, giving
					// "fisno=" with no value.
					string s = string.Format("{0}tellavia/get?tipi={1}&fisno={2}", ApiUrl, (int)Tipi, fisno);
					var Result = await (await ClientBaglan()).GetStringAsync(s);
					var MobilRes = JsonConvert.DeserializeObject<MobileResult>(Result);
					if (IsSuccess = MobilRes.Status)
					{
						Data = JsonConvert.DeserializeObject<MdlAktarimRapor>(MobilRes.Data.ToString());
					}
					else
						Message = MobilRes.Message;
				}
				catch (Exception ex)
				{
					IsSuccess = false;
					Message = ex.Message;
				}
			}
			return Data;
		}
		/// <summary>
		/// Changes `Baslik` in place, so the caller's object ends up carrying the new ettn, fixed
		/// types and totals. One ettn is shared by the header and every detail row.
		/// </summary>
		public async Task<List<m_te_fis_detay>> Send(m_te_fis_detay Baslik, List<m_tb_stok> StokListe)
		{
			var Detay = new List<m_te_fis_detay>();
			string ettn=Guid.NewGuid().ToString().ToUpper();
			Baslik.ettn_no = ettn;
			Baslik.belge_tip = 9;
			Baslik.ettn_no = ettn;
			Baslik.fis_not = "";
			Baslik.dr_tip = 10;
			Baslik.ia_tip = 0;
			Baslik.gc_tip = 0;
			Baslik.miktar = 0;
			Baslik.bfiyat = 0;
			Baslik.btutar = 0;
			Baslik.pesin = 3;
			Baslik.yz_tip = 1;
			foreach (var item in StokListe)
			{
				// `GetBaslik` gives each row its own ettn. The assignment below replaces it with
				// the header's so all rows share one ettn.
				var Satir = GetBaslik();
				Satir.tipi = Baslik.tipi;
				Satir.tarih = Baslik.tarih;
				Satir.carino = Baslik.carino;
				Satir.stokno = item.stokno;
				Satir.barkodu = "";
				Satir.belge_tip = 9;
				Satir.belge_seri = "";
				Satir.belge_no = Baslik.belge_no;
				Satir.ettn_no = Baslik.ettn_no;
				Satir.aciklama = item.stok_adi;
				Satir.fis_not = "";
				Satir.dr_tip = 0;
				Satir.ia_tip = 0;
				Satir.gc_tip = 0;
				Satir.miktar = item.miktar;
				Satir.birimno = item.birimno;
				Satir.katsayi = item.katsayi;
				Satir.katsayi2 = item.katsayi2;
				Satir.fiyatno = item.fiyatno;
				Satir.bfiyat = item.n_alis_fiyat;
				Satir.btutar = item.btutar;
				Satir.kdv_orn = item.kdv;
				Satir.net_tutar = item.btutar;
				Satir.pesin = 3;
				Satir.kayit = 1;
				Satir.yz_tip = 1;
				Satir.IskontoHesapla(1, true);
				Detay.Add(Satir);
			}
			// `tutar` and `ara_tutar` sum the detail rows' `btutar` after `IskontoHesapla`. The
			// `isk_` fields and `net_tutar` sum the input items' `btutar`. Example: items with
			// `btutar` 10 and 15 make `net_tutar` 25.
			Baslik.tutar = Detay.Sum(x => x.btutar);
			Baslik.isk_1 = StokListe.Sum(x => x.btutar);
			Baslik.isk_g1 = StokListe.Sum(x => x.btutar);
			Baslik.isk_g2 = StokListe.Sum(x => x.btutar);
			Baslik.ara_tutar = Detay.Sum(x => x.btutar);
			Baslik.net_tutar = StokListe.Sum(x => x.btutar);
			// Details go first and the header is appended as the last element of the posted list.
			var Data = new List<m_te_fis_detay>();
			foreach (var item in Detay)
			{
				Data.Add(item);
			}
			Data.Add(Baslik);
			// On any failure this returns 0, and the details are then stamped with fisno 0.
			// `Baslik` itself never receives the fisno.
			var fisno = await Send(Data);
			Detay.ForEach(x =>
			{
				x.fisno = fisno;
			});
			return Detay;
		}
		/// <summary>
		/// Every path sets `IsSuccess`. A non-200 reply stores the status code name, for example
		/// "InternalServerError", and an exception stores its message plus stack trace.
		/// </summary>
		public async Task<int> Send(List<m_te_fis_detay> Data)
		{
			int fisno = 0;
			try
			{
				var Client = await ClientBaglan();
				string js = JsonConvert.SerializeObject(Data);
				var Response = await Client.PostAsync(ApiUrl + "tellavia/te_fis_detay_kayit", new StringContent(js, Encoding.UTF8, "application/json"));
				if (Response.StatusCode == HttpStatusCode.OK)
				{
					var Sonuc = JsonConvert.DeserializeObject<MobileResult>(await Response.Content.ReadAsStringAsync());
					if (Sonuc.Status)
					{
						fisno = Sonuc.Data.IntX();
						IsSuccess = true;
						Message = string.Empty;
					}

					else
					{
						IsSuccess = false;
						Message = Sonuc.Message;
					}
				}
				else
				{
					IsSuccess = false;
					Message = Response.StatusCode.ToString();
				}
			}
			catch (Exception ex)
			{
				IsSuccess = false;
				Message = ex.Message + Environment.NewLine + ex.StackTrace;
			}
			return fisno;
		}
		/// <summary>
		/// Copies `belge_no`, `belge_tip` and `stokno` from the row into the header. Here the
		/// header is posted first, the reverse of the `StokListe` overload.
		/// </summary>
		public async Task<int> Send(m_te_fis_detay Baslik, m_te_fis_detay Data)
		{
			Baslik.belge_no = Data.belge_no;
			Baslik.belge_tip = Data.belge_tip;
			Baslik.stokno = Data.stokno;
			var Liste = new List<m_te_fis_detay>
			{
				Baslik,
				Data
			};
			return await Send(Liste);
		}
		/// <summary>
		/// Same as the two-row overload without the `stokno` copy. It forwards to the `Kisi`
		/// overload, which posts to a different endpoint.
		/// </summary>
		public async Task<int> Send(IRKisiTb Kisi, IRAdresTb Adres, IRKimlikTb Kimlik, IRBasvuruTb Basvuru, m_te_fis_detay Baslik, m_te_fis_detay Data)
		{
			Baslik.belge_no = Data.belge_no;
			Baslik.belge_tip = Data.belge_tip;
			var Liste = new List<m_te_fis_detay>
			{
				Baslik,
				Data
			};
			return await Send(Kisi, Adres, Kimlik,Basvuru, Liste);
		}
		public async Task<int> Send(IRKisiTb Kisi, IRAdresTb Adres, IRKimlikTb Kimlik, IRBasvuruTb Basvuru, List<m_te_fis_detay> Data)
		{
			int fisno = 0;
			try
			{
				
				var Client = await ClientBaglan();
				// The anonymous object's property names become the JSON keys. The rows travel
				// under "Satirlar" next to the four record objects.
				string js = JsonConvert.SerializeObject(new
				{
					Satirlar = Data,
					Kisi = Kisi,
					Basvuru=Basvuru,
					Adres = Adres,
					Kimlik = Kimlik
				});
				
				var Response = await Client.PostAsync(ApiUrl + "tellavia/yardim_kayit", new StringContent(js, Encoding.UTF8, "application/json"));
				if (Response.StatusCode == HttpStatusCode.OK)
				{
					var Sonuc = JsonConvert.DeserializeObject<MobileResult>(await Response.Content.ReadAsStringAsync());
					if (Sonuc.Status)
					{
						fisno = Sonuc.Data.IntX();
						IsSuccess = true;
						Message = string.Empty;
					}
					else
					{
						IsSuccess = false;
						Message = Sonuc.Message;
					}
				}
				else
				{
					IsSuccess = false;
					Message = Response.StatusCode.ToString();
				}
			}
			catch (Exception ex)
			{
				IsSuccess = false;
				Message = ex.Message + Environment.NewLine + ex.StackTrace;
			}
			return fisno;
		}

		/// <summary>
		/// Builds a row template with zeroed amounts and fixed types. `Sube` and `Kullanici` must
		/// be non-null, because `posno` and `ekleyen` are read from them.
		/// </summary>
		public m_te_fis_detay GetBaslik()
		{
			var Item = new m_te_fis_detay();
			Item.posno = Sube.PosNo.IntX();
			// `tarih` is today's date passed through a "yyyy-MM-dd" string, so it carries no time.
			// `ekleme_tarih` below keeps the full current time.
			Item.tarih = DateTime.Today.ToString("yyyy-MM-dd").DtmX();
			Item.aktarim = 0;
			Item.entegre = 0;
			Item.carino = 0;
			Item.bankano = null;
			Item.subeno = 0;
			Item.kasano = null;
			Item.depono = 0;
			Item.xdepono = null;
			Item.saticino = 0;
			Item.barkodu = "";
			Item.seri_kodu = "";
			Item.belge_tip = 0;
			// A fresh uppercase GUID per call, so two templates never share an ettn unless a
			// caller overwrites it.
			Item.ettn_no = System.Guid.NewGuid().ToString().ToUpper();
			Item.aciklama = "";
			Item.dr_tip = 10;
			Item.ia_tip = 0;
			Item.gc_tip = 0;
			Item.miktar = 0;
			Item.bfiyat = 0;
			Item.btutar = 0;
			Item.tutar = 0;
			Item.kdv_tip = 0;
			Item.kdv_orn = 0;
			Item.isk_1 = 0;
			Item.isk_2 = 0;
			Item.isk_3 = 0;
			Item.isk_4 = 0;
			Item.isk_5 = 0;
			Item.isk_g1 = 0;
			Item.isk_g2 = 0;
			Item.isk_g3 = 0;
			Item.isk_g4 = 0;
			Item.isk_g5 = 0;
			Item.isk_tutar_1 = 0;
			Item.isk_tutar_2 = 0;
			Item.isk_tutar_3 = 0;
			Item.isk_tutar_4 = 0;
			Item.isk_tutar_5 = 0;
			Item.isk_tutar_g1 = 0;
			Item.isk_tutar_g2 = 0;
			Item.isk_tutar_g3 = 0;
			Item.isk_tutar_g4 = 0;
			Item.isk_tutar_g5 = 0;
			Item.isk_tutar = 0;
			Item.isk_tutar_g = 0;
			Item.ara_tutar = 0;
			Item.kdv_tutar = 0;
			Item.net_fiyat = 0;
			Item.dovizno = 0;
			Item.ekleyen = Kullanici.kullanicino;
			Item.ekleme_tarih = DateTime.Now;
			Item.pesin = 0;
			Item.kayit = 1;
			Item.yz_tip = 0;
			Item.otv_orn = 0;
			Item.otv_tutar = 0;
			Item.stp_orn = 0;
			Item.stp_tutar = 0;
			Item.tev_orn = 0;
			Item.tev_tutar = 0;
			Item.sip_fisno = 0;
			Item.sip_sirano = 0;
			Item.dkur = 0;
			Item.dfiyat = 0;
			Item.sgk_orn = 0;
			Item.sgk_tutar = 0;
			Item.bor_orn = 0;
			Item.bor_tutar = 0;
			Item.isk_tip = 0;
			return Item;
		}

	}
}
