/*
 * Provides an entry page that gathers a person, an application, an address, an identity and a
 * detail record through bindable properties, then saves them in one send when Gonder runs. Gonder
 * checks the required fields in a fixed order and stops at the first gap. It then copies detail
 * values onto the header record and sends everything through ManagerBagis, which returns the new
 * record number. After a successful save it can fetch and print a report, then closes the page and
 * raises Completed.
 */
using System;
using LorveRio;
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.Modelss;
using VelvoRio.RServices.YaziciIslem;
using RO.Provider;
using Xamarin.Forms;

namespace RO.Pages
{
	public partial class PAGEYARDIMEDIT : VelvoRio.Renderer.TellaviaContentPage
	{
		/// <summary>
		/// The callback skips null new values; non-null values are written onto the page's Data
		/// member.
		/// </summary>
		public static readonly BindableProperty DataProperty = BindableProperty.Create("Data", typeof(m_te_fis_detay), typeof(m_te_fis_detay), new m_te_fis_detay(), BindingMode.TwoWay, null, delegate(BindableObject b, object o, object n)
		{
			if (b != null && n != null)
			{
				((PAGEYARDIMEDIT)b).Data = (m_te_fis_detay)n;
			}
		});

		public static readonly BindableProperty BaslikProperty = BindableProperty.Create("Baslik", typeof(m_te_fis_detay), typeof(m_te_fis_detay), new m_te_fis_detay(), BindingMode.TwoWay, null, delegate(BindableObject b, object o, object n)
		{
			if (b != null && n != null)
			{
				((PAGEYARDIMEDIT)b).Baslik = (m_te_fis_detay)n;
			}
		});

		public static readonly BindableProperty KisiProperty = BindableProperty.Create("Kisi", typeof(IRKisiTb), typeof(IRKisiTb), new IRKisiTb(), BindingMode.TwoWay, null, delegate(BindableObject b, object o, object n)
		{
			if (b != null && n != null)
			{
				IRKisiTb nn = (IRKisiTb)n;
				PAGEYARDIMEDIT mPage = (PAGEYARDIMEDIT)b;
				mPage.Kisi = nn;
				// A person numbered 0 gets editable first-name and surname boxes; for any other
				// number the callback leaves their read-only state unchanged.
				if (nn != null && nn.kisino == 0)
				{
					mPage.txtAdi.IsReadOnly = false;
					mPage.txtSoyadi.IsReadOnly = false;
				}
			}
		});

		public static readonly BindableProperty BasvuruProperty = BindableProperty.Create("Basvuru", typeof(IRBasvuruTb), typeof(IRBasvuruTb), new IRBasvuruTb(), BindingMode.TwoWay, null, delegate(BindableObject b, object o, object n)
		{
			if (b != null && n != null)
			{
				((PAGEYARDIMEDIT)b).Basvuru = (IRBasvuruTb)n;
			}
		});

		/// <summary>
		/// Adres and Kimlik have no change callbacks; Gonder only passes them to Send.
		/// </summary>
		public static readonly BindableProperty AdresProperty = BindableProperty.Create("Adres", typeof(IRAdresTb), typeof(IRAdresTb), new IRAdresTb(), BindingMode.OneWay, null, null, null, null, null);

		public static readonly BindableProperty KimlikProperty = BindableProperty.Create("Kimlik", typeof(IRKimlikTb), typeof(IRKimlikTb), new IRKimlikTb(), BindingMode.OneWay, null, null, null, null, null);

		public async void Gonder(object sender, EventArgs e)
		{
			// Each check shows an error toast and returns before the loader appears, so invalid
			// input never reaches the send.
			if (string.IsNullOrEmpty(Kisi.tc_kimlikno))
			{
				FunctionAnimation.ErrToast(this, "TC Kimlik Numarası Giriniz!", 4);
				return;
			}
			// Only the length is checked, so any 11-character text passes.
			if (Kisi.tc_kimlikno.Length != 11)
			{
				FunctionAnimation.ErrToast(this, "Geçerli Bir TC Kimlik Numarası Giriniz!", 4);
				return;
			}
			if (string.IsNullOrEmpty(Kisi.adi))
			{
				FunctionAnimation.ErrToast(this, "Kişi Adını Giriniz!", 4);
				return;
			}
			if (string.IsNullOrEmpty(Kisi.soyadi))
			{
				FunctionAnimation.ErrToast(this, "Kişi Soyadını Giriniz!", 4);
				return;
			}
			if (string.IsNullOrEmpty(Basvuru.b_nedeni))
			{
				FunctionAnimation.ErrToast(this, "Başvuru Nedenini Giriniz!", 4);
				return;
			}
			if (string.IsNullOrEmpty(Data.seri_kodu))
			{
				FunctionAnimation.ErrToast(this, "Proje Kodu Seçiniz!", 4);
				return;
			}
			// The document type must be present and convert to a positive integer.
			if (!Data.belge_tip.HasValue || ConvertF1.IntX(Data.belge_tip) <= 0)
			{
				FunctionAnimation.ErrToast(this, "Belge Tipi Seçiniz!", 4);
				return;
			}
			if (!Data.net_tutar.HasValue || ConvertF1.FltX(Data.net_tutar) <= 0f)
			{
				FunctionAnimation.ErrToast(this, "Geçerli Bir Tutar Girişi Yapınız!", 4);
				return;
			}
			await FunctionAnimation.ShowLoader(this);
			Baslik.tipi = Data.tipi;
			Baslik.carino = Data.carino;
			Baslik.ettn_no = Data.ettn_no;
			Baslik.fis_not = Data.fis_not;
			Baslik.seri_kodu = Data.seri_kodu;
			// The three discount fields take the old btutar before the next line replaces it with
			// net_tutar; with btutar 50 and net_tutar 80, the discounts become 50 and both btutar
			// values become 80.
			Baslik.isk_1 = Data.btutar;
			Baslik.isk_g1 = Data.btutar;
			Baslik.isk_g4 = Data.btutar;
			Data.btutar = Data.net_tutar;
			Baslik.btutar = Data.net_tutar;
			Baslik.net_tutar = Data.net_tutar;
			Baslik.ekleyen = Data.ekleyen;
			// The payment field is always set to Pesin for this record.
			Baslik.pesin = (byte?)EvrakOdemePesin.Pesin;
			Baslik.ekleme_tarih = Data.ekleme_tarih;
			Baslik.barkodu = Data.barkodu;
			Baslik.belge_no = Data.belge_no;
			ManagerBagis manager = new ManagerBagis(App.AktifKullanici, VallavexAppL.AktifSube);
			// The returned number is used only when IsSuccess is true.
			int fisno = await manager.Send(Kisi, Adres, Kimlik, Basvuru, Baslik, Data);
			if (manager.IsSuccess)
			{
				Baslik.fisno = fisno;
				Data.fisno = fisno;
				if (VallavexAppL.Bluet.YaziciVarYok)
				{
					// The record type chooses which report Get fetches for the new number.
					FisTip fisTip = (FisTip)Data.tipi.Value;
					MdlAktarimRapor rapor = await manager.Get(fisTip, Data.fisno);
					if (manager.IsSuccess)
					{
						FisHazirla fh = new FisHazirla();
						// The four report parts are copied into a new object before Fill adjusts
						// it for the record type.
						MdlAktarimRapor newrpr = new MdlAktarimRapor();
						newrpr._det = rapor._det;
						newrpr._car = rapor._car;
						newrpr._bas = rapor._bas;
						newrpr._stokL = rapor._stokL;
						ConvertF1.Fill(newrpr, fisTip);
						if (newrpr != null)
						{
							// A non-empty result from printing is shown as a warning; an empty
							// result counts as a finished print.
							string result = await fh.Yazdir(newrpr);
							if (!string.IsNullOrEmpty(result))
							{
								FunctionAnimation.WarningToast(this, result, 2);
							}
							else
							{
								FunctionAnimation.SuccessToast(this, "Yazdırma Tamamlandı.", 4);
							}
						}
					}
					else
					{
						FunctionAnimation.ErrToast(this, manager.Message, 4);
					}
				}
				else
				{
					FunctionAnimation.SuccessToast(this, "Bağış Kaydı Yapıldı.", 4);
				}
				// The page closes and Completed runs once the save succeeds, even if fetching the
				// report failed.
				await FunctionAnimation.ClosePage(this, false);
				Completed(sender, e);
			}
			else
			{
				// When the save fails, the page stays open so the entry can be sent again.
				FunctionAnimation.ErrToast(this, manager.Message, 4);
			}
			await FunctionAnimation.HideLoader(this);
		}
	}
}
