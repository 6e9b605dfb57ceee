/*
 * Gives each document kind a hand-set integer code, and the codes fall into numeric bands, for
 * example Cari at 101–107, Kasa at 221–235, Stok at 461–470 and Pos at 761–782. Every member has
 * an explicit value, so declaration order means nothing and only the numbers matter when
 * converting to or from int. The bands leave gaps such as 143, 189 and 543. Casting an unlisted
 * integer still produces a FisTip, but Enum.IsDefined rejects it.
 */
using LorveRio;

namespace VelvoRio.Models
{
    /// <summary>
    /// RaporTip : -1
    /// KartTip  :  0
    /// Fiyat Listesi: 3
    /// </summary>
    public enum FisTip : int
    {
        /// <summary>
        /// This is the only negative code. Since 0 is VallavexKart, default(FisTip) and any
        /// unassigned field read as VallavexKart, not as a report.
        /// </summary>
        VallavexRapor = -1,
        VallavexKart = 0,
        FiyatListe = 3,
        #region BalikM
        BalikGiris = 10,
        BalikHasat = 11,
        BalikOlum = 12,
        YemGiris = 13,
        YemCikis = 14,
        Yemleme = 15,
        Operasyon = 16,
        Enjeksiyon = 17,
        #endregion
        #region HastaneR
        /// <summary>
        /// The literal 0060 is plain decimal 60 in C#, because leading zeros do not make it octal,
        /// so it falls between 17 and 101.
        /// </summary>
        ReceteFis = 0060,
        #endregion

        #region VallavexGenel
        /// <summary>
        /// This region encloses every band from 101 up to 669, with further regions nested inside
        /// it; regions only group source and have no effect on values.
        /// </summary>
        CariDevir = 101,
        CariIslem = 102,
        CariVirman = 103,
        CariBorc = 104,
        CariAlacak = 105,
        CariMutabakat = 106,
        CariKurFarki = 107,
        #region VallavexSatis
        VallavexSatis = 141,
        VallavexSIade = 142,
        VallavexPesBorc = 144,
        VallavexNakitTah = 145,
        VallavexKKartTah = 146,
        VallavexNakitOdm = 147,
        VallavexKKartOdm = 148,
        VallavexKKartKom = 149,
        VallavexTaksit = 150,
        #endregion
        #region VallavexAlis
        VallavexAlis = 151,
        VallavexAIade = 152,
        #endregion
        #region Personel
        PersonelMaas = 181,
        PersonelNakitO = 182,
        PersonelBankaO = 183,
        PersonelBorc = 184,
        PersonelAlacak = 185,
        PersonelNakitT = 186,
        PersonelBankaT = 187,
        PersonelIslem = 188,
        PersonelIzin = 190,
        #endregion
        #region Arsiv
        EvrakArsiv = 191,
        CariArsiv = 192,
        StokArsiv = 193,
        #endregion 
        /// <summary>
        /// Standalone code between the Arsiv band (191–193) and the Kasa band (221–235).
        /// </summary>
        ParaTeslim = 200,
        #region Kasa
        KasaDevir = 221,
        KasaIslem = 222,
        KasaVirman = 223,
        KasaTahsilat = 224,
        KasaOdeme = 225,
        KasaCekilen = 226,
        KasaYatan = 227,
        KasaPCekTahsilat = 228,
        KasaPCekOdeme = 229,
        KasaPSenetTahsilat = 230,
        KasaPSenetOdeme = 231,
        KasaFaturaTahsilat = 232,
        KasaFaturaOdeme = 233,
        KasaGenelGelir = 234,
        KasaGenelMasraf = 235,
        #endregion
        #region Banka
        BankaDevir = 261,
        BankaIslem = 262,
        BankaVirman = 263,
        BankaGelenHavale = 264, 
        BankaGidenHavale = 265,
        BankaPos = 266,
        BankaKrediKart = 267,
        BankaPosKom = 268,
        #endregion
        #region CekSenet
        CekMusteri = 301,
        CekFirma = 302,
        CekIslemMusteri = 303,
        CekIslemFirma = 304,
        ParcaliCekMusteri = 305,
        ParcaliCekFirma = 306,
        SenetMusteri = 341,
        SenetFirma = 342,
        SenetIslemMusteri = 343,
        SenetIslemFirma = 344,
        ParcaliSenetMusteri = 345,
        ParcaliSenetFirma = 346,
        #endregion
        /// <summary>
        /// Standalone pair at 401 and 402, outside any region.
        /// </summary>
        TeklifGonder = 401,
        TeklifTopla = 402,
        #region Siparis
        SiparisAlinan = 421,
        SiparisVerilen = 422,
        SiparisATalep = 423,
        SiparisVTalep = 424,
        #endregion
        #region Stok
        StokDevir = 461,
        StokIslem = 462,
        StokTransfer = 463,
        StokFire = 464,
        StokSarf = 465,
        StokGiris = 466,
        StokCikis = 467,
        StokGirisIade = 468,
        StokCikisIade = 469,
        StokSayim = 470,
        #endregion
        #region Irsaliye
        /// <summary>
        /// Declared out of numeric order: Alis codes are odd and Satis codes even, with 501/502 for
        /// the plain pair and 503/504 for the Iade pair; Konsinye repeats this at 505–508.
        /// </summary>
        IrsaliyeAlis = 501,
        IrsaliyeAlisIade = 503,
        IrsaliyeSatis = 502,
        IrsaliyeSatisIade = 504,
        KonsinyeAlis = 505,
        KonsinyeAlisIade = 507,
        KonsinyeSatis = 506,
        KonsinyeSatisIade = 508,
        ServisAlis = 509,
        ServisSatis = 510,
        Mustahsil = 521,
        #endregion
        #region Fatura
        /// <summary>
        /// 543 is skipped, so the Iade codes are 544 and 545; the Hizmet group below uses 560–563
        /// with Alis even and Satis odd.
        /// </summary>
        FaturaAlis = 541,
        FaturaSatis = 542,
        FaturaAlisIade = 544,
        FaturaSatisIade = 545,
        HizmetAlis = 560,
        HizmetAlisIade = 562,
        HizmetSatis = 561,
        HizmetSatisIade = 563,
        #endregion
        #region Abone
        AboneSatis = 581,
        AboneBorc = 582,
        /// <summary>
        /// Declared between 582 and 583, but its value 588 is the top of the 581–588 Abone band.
        /// </summary>
        AboneBBorc = 588,
        AboneAlacak = 583,
        AboneBanka = 584,
        AboneBankaO = 585,
        AboneNakit = 586,
        AboneNakitO = 587,
        #endregion
        #region Uretim
        SayimFis = 641,
        SayimBir = 642, //Anlık Giriş
        /// <summary>
        /// Giris and Cikis alternate odd and even across 661–664; 666 and 667 are unused before
        /// Uretim and Secme.
        /// </summary>
        UretimGiris = 661,
        UretimCikis = 662,
        SecmeGiris = 663,
        SecmeCikis = 664,
        UretimFire = 665,
        Uretim = 668,
        Secme = 669,
        #endregion
        #endregion
        #region Restoran
        ResFis = 701,
        ResPaket = 702,
        ResHizli = 703,
        ResPVerme = 708,
        ResPAlma = 709,
        #endregion
        #region VallavexPOS
        #region Satis
        /// <summary>
        /// VallavexPOS codes span 761–782, with gaps at 763, 766, 769, 775–777 and 780.
        /// </summary>
        PosSatis = 761,
        PosSIade = 762,
        #endregion
        #region Alis
        PosASiparis = 764,
        PosVSiparis = 765,
        #endregion
        #region Kasa
        /// <summary>
        /// This Kasa region shares its name with the 221–235 band above but holds separate codes.
        /// </summary>
        PosGelir = 767,
        PosMasraf = 768,
        PosTahsilat = 770,
        #endregion
        #region StokIslem
        PosAlis = 771,
        PosAIade = 772,
        PosSayim = 773,
        PosPalet = 774,
        #endregion
        #region Kmh/Yardimci
        PosParaAl = 778,
        PosParaVer = 779,
        #endregion
        #region Tasima
        PosAYukle = 781,
        PosABosalt = 782,
        #endregion
        #endregion
        #region Tellavia
        /// <summary>
        /// Tellavia codes run without gaps from 801 to 808.
        /// </summary>
        TellaviaBasv = 801,
        TellaviaTespit = 802,
        TellaviaKurul = 803,
        TellaviaNBagis = 804,
        TellaviaNYardim = 805,
        TellaviaABagis = 806,
        TellaviaAYardim = 807,
        TellaviaIade = 808,
        #endregion
        #region VallavexMuh
        /// <summary>
        /// Highest codes in the enum, 851 to 853.
        /// </summary>
        MuhMahsup = 851,
        MuhTahsil = 852,
        MuhTediye = 853,
        #endregion
    }
}
