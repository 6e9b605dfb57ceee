/*
 * Checks two parts of the model layer with fixed numbers. The first is
 * m_te_fis_detay.IskontoHesapla, which turns quantity, gross price, VAT rate and two discount
 * rates into a line's amounts. The second is MdlAktarimRapor.Fill, which turns a customer, a
 * header row, detail rows and a stock list into the _Car, _Bas and _Det tables. Rapor builds the
 * input for both Fill tests, and its argument decides whether the second line finds its stock.
 */
using System;
using System.Collections.Generic;
using VelvoRio.Models;
using VelvoRio.Modelss;
using Xunit;

namespace RO.Tests
{
    /// <summary>
    /// The line and receipt rules that saving and printing rest on.
    /// </summary>
    public class ConvertF1Tests
    {
        [Fact]
        public void IskontoHesapla_IskontolarSiraylaKdvKalanaEklenir()
        {
            // Price with VAT (kdv_tip 0): 2 x 59 = 118 holds 100 before 18% VAT; 10% then 5% off
            // gives 10 and 4.5, VAT on the 85.5 left is 15.39.
            var satir = new m_te_fis_detay { miktar = 2, bfiyat = 59, kdv_orn = 18, isk_1 = 10, isk_2 = 5 };
            satir.IskontoHesapla(0, false);

            // The third argument of Assert.Equal rounds both sides to two decimals, so a value
            // such as the VAT taken out by dividing by 1.18 can still match.
            Assert.Equal(118, satir.btutar.Value, 2);
            Assert.Equal(100, satir.tutar.Value, 2);
            // The second rate works on the 90 left after the first, not on the 100, which is why
            // 5% gives 4.5 and not 5.
            Assert.Equal(10, satir.isk_tutar_1.Value, 2);
            Assert.Equal(4.5, satir.isk_tutar_2.Value, 2);
            Assert.Equal(14.5, satir.isk_tutar.Value, 2);
            Assert.Equal(85.5, satir.ara_tutar.Value, 2);
            Assert.Equal(15.39, satir.kdv_tutar.Value, 2);
            Assert.Equal(100.89, satir.net_tutar.Value, 2);
            // net_fiyat is the unit price after discounts and before VAT: 85.5 / 2 = 42.75.
            Assert.Equal(42.75, satir.net_fiyat.Value, 2);
            // A line with a quantity leaves seri_detay unset; only the zero-quantity line below
            // gets a mark.
            Assert.Null(satir.seri_detay);
        }

        [Fact]
        public void IskontoHesapla_KdvsizVeMiktarsizSatirlar()
        {
            var kdvsiz = new m_te_fis_detay { miktar = 3, bfiyat = 10, kdv_orn = 18 };
            // Under kdv_tip 2 no VAT is added although kdv_orn is 18, so 3 x 10 = 30 passes
            // unchanged into ara_tutar and net_tutar.
            kdvsiz.IskontoHesapla(2, false);
            Assert.Equal(30, kdvsiz.ara_tutar);
            Assert.Equal(0, kdvsiz.kdv_tutar);
            Assert.Equal(30, kdvsiz.net_tutar);

            // A line without quantity costs nothing and is marked with "351".
            var bos = new m_te_fis_detay { miktar = 0, bfiyat = 10, kdv_orn = 18 };
            bos.IskontoHesapla(1, false);
            Assert.Equal(0, bos.net_tutar);
            Assert.Equal(0, bos.net_fiyat);
            Assert.Equal("351", bos.seri_detay);
        }

        /// <summary>
        /// A row as the service sends it: the columns it leaves empty come as 0.
        /// </summary>
        static T Dolu<T>(T satir)
        {
            // Only writable Nullable<T> properties that are still null get a value, the default of
            // T, such as 0 for a number. String properties stay null because GetUnderlyingType
            // returns null for them.
            foreach (var p in typeof(T).GetProperties())
                if (p.CanWrite && p.GetValue(satir) == null && Nullable.GetUnderlyingType(p.PropertyType) is Type t)
                    p.SetValue(satir, Activator.CreateInstance(t));
            return satir;
        }

        /// <summary>
        /// With 2 the second line points at the second stock in _stokL; any other number, such as
        /// 99, finds no stock. The header carries the total of 250 that Fill shows as net_toplam.
        /// </summary>
        internal static MdlAktarimRapor Rapor(int ikinciStokno)
        {
            var tarih = new DateTime(2026, 12, 1, 10, 30, 0);
            return new MdlAktarimRapor
            {
                _car = new m_tb_cari { carino = 7, cari_kodu = "B0001", cari_unvani = "Mehmet Öztürk" },
                _bas = Dolu(new m_te_fis_detay { fisno = 12, carino = 7, tipi = (short)FisTip.TellaviaABagis, net_tutar = 250, fis_not = "PRJ01", kullanici_adiE = "Demo", ekleme_tarih = tarih }),
                _det = new List<m_te_fis_detay>
                {
                    Dolu(new m_te_fis_detay { stokno = 1, miktar = 2, bfiyat = 50, net_tutar = 100, ekleme_tarih = tarih }),
                    Dolu(new m_te_fis_detay { stokno = ikinciStokno, miktar = 3, bfiyat = 50, net_tutar = 150, ekleme_tarih = tarih }),
                },
                _stokL = new List<m_tb_stok>
                {
                    new m_tb_stok { stokno = 1, stok_kodu = "STK001", stok_adi = "Pirinç 5 kg", birim_kodu = "AD" },
                    new m_tb_stok { stokno = 2, stok_kodu = "STK002", stok_adi = "Ayçiçek Yağı 5 L", birim_kodu = "AD" },
                },
            };
        }

        [Fact]
        public void Fill_BagisciBaslikVeSatirTablolariniKurar()
        {
            var rapor = Rapor(2);
            rapor.Fill(FisTip.TellaviaABagis);

            Assert.Equal("Mehmet Öztürk", rapor._Car.Rows[0]["cari_unvani"]);
            Assert.Equal("PRJ01", rapor._Car.Rows[0]["fis_not"]);
            Assert.Equal(12, rapor._Bas.Rows[0]["fisno"]);
            Assert.Equal("B0001", rapor._Bas.Rows[0]["cari_kodu"]);
            Assert.Equal(250.0, rapor._Bas.Rows[0]["net_toplam"]);
            Assert.Equal(new DateTime(2026, 12, 1, 10, 30, 0), rapor._Bas.Rows[0]["tarih"]);
            Assert.Equal(2, rapor._Det.Rows.Count);
            // The stock name reaches the detail row by matching the line's stokno in _stokL.
            Assert.Equal("Ayçiçek Yağı 5 L", rapor._Det.Rows[1]["stok_adi"]);
            Assert.Equal(150.0, rapor._Det.Rows[1]["net_tutar"]);
            // The customer's name is copied onto every detail row as well as onto _Car.
            Assert.Equal("Mehmet Öztürk", rapor._Det.Rows[1]["cari_unvani"]);
        }

        [Fact]
        public void Fill_BagisciVeStokYoksaYalnizBaslikKalir()
        {
            var rapor = Rapor(99);
            rapor._car = null;
            // Fill is called with TellaviaNBagis here, although the header row was built with
            // TellaviaABagis.
            rapor.Fill(FisTip.TellaviaNBagis);

            // Without a customer, _Car still gets one row, with an empty string for the name
            // rather than DBNull.
            Assert.Equal("", rapor._Car.Rows[0]["cari_unvani"]);
            Assert.Equal(250.0, rapor._Bas.Rows[0]["net_toplam"]);
            // With no customer and a line whose stock is missing, the header keeps its total but
            // no detail table is built.
            Assert.Null(rapor._Det);
        }
    }
}
