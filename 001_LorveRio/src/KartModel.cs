/*
 * Maps master-data tables (bank, depot, cash box, parameters, POS, seller) and the basvuru,
 * kimlik, kisi and tespit tables to classes for Dapper.Contrib, with one property per column,
 * matched by name. Each class is bound to its table by [Table]. Most keys are [ExplicitKey], so
 * the caller chooses the number; IRKimlikTb and IRTespitTb use [Key] and take the value the
 * database generates. Several int? and short? columns share a name with another class's key, such
 * as subeno, depono or kisino, but no attribute here enforces those links.
 */
using System;
using Dapper.Contrib.Extensions;

namespace LorveRio
{
    /// <summary>
    /// Contrib's Update writes every non-key property, so updating an object that was only partly
    /// filled sets the unset columns to NULL; load the full row first. The same holds for every
    /// class in this file.
    /// </summary>
    [Table("tb_banka")]
    public class IRBankaTb
    {
        /// <summary>
        /// As an ExplicitKey, bankano is sent by Insert exactly as given, so a new bank needs its
        /// number chosen before the call; leaving it unset inserts 0.
        /// </summary>
        [ExplicitKey]
        public int bankano { get; set; }
        public string banka_kodu { get; set; }
        public string banka_adi { get; set; }
        public int? subeno { get; set; }
        public byte? iptal { get; set; }
        public byte? durum { get; set; }
        public byte? kart_tip { get; set; }
        public byte? banka_tip { get; set; }
        public string yetki_kodu { get; set; }
        public string iban_no { get; set; }
        public string sube_no { get; set; }
        public string sube_adi { get; set; }
        public string hesap_no { get; set; }
        public short? hesap_turno { get; set; }
        public string son_cekno { get; set; }
        /// <summary>
        /// Place ids here are short?, while IRAdresTb holds them as int?; copying them into an
        /// address row widens implicitly, but the other way needs a cast.
        /// </summary>
        public short? ulkeno { get; set; }
        public short? ilno { get; set; }
        public short? ilceno { get; set; }
        public string telefon { get; set; }
        public string faks { get; set; }
        public string eposta { get; set; }
        public string web { get; set; }
        public string aciklama { get; set; }
        public short? hesap_gun { get; set; }
        public string banka_id { get; set; }
        public string hesap_adi { get; set; }
        public double? kredi_tutar { get; set; }
        /// <summary>
        /// dovizno is int? here and in IRParamTb but short? in IRKasaTb, so copying it from a bank
        /// or parameter row to a cash-box row needs an explicit cast.
        /// </summary>
        public int? dovizno { get; set; }
        /// <summary>
        /// ekleyen and duzelten are short?, the same type as IRParamTb.kullanicino; nothing in this
        /// class fills them or their paired dates.
        /// </summary>
        public short? ekleyen { get; set; }
        public DateTime? ekleme_tarih { get; set; }
        public short? duzelten { get; set; }
        public DateTime? duzeltme_tarih { get; set; }
        public byte? raporla { get; set; }
    }

    /// <summary>
    /// Follows the same ExplicitKey rule as IRBankaTb: depono must be set by the caller before
    /// Insert.
    /// </summary>
    [Table("tb_depo")]
    public class IRDepoTb
    {
        [ExplicitKey]
        public int depono { get; set; }
        public string depo_kodu { get; set; }
        public string depo_adi { get; set; }
        public int? subeno { get; set; }
        public byte? iptal { get; set; }
        public byte? durum { get; set; }
        public string yetkili { get; set; }
        public string adres { get; set; }
        public string aciklama { get; set; }
        public byte? raporla { get; set; }
        public short? ekleyen { get; set; }
        public DateTime? ekleme_tarih { get; set; }
        public short? duzelten { get; set; }
        public DateTime? duzeltme_tarih { get; set; }
        public byte? eksi_stokD { get; set; }
    }

    /// <summary>
    /// Holds a cash box with its own currency number; kasano is assigned by the caller, like the
    /// other ExplicitKey classes.
    /// </summary>
    [Table("tb_kasa")]
    public class IRKasaTb
    {
        [ExplicitKey]
        public int kasano { get; set; }
        public string kasa_kodu { get; set; }
        public string kasa_adi { get; set; }
        public int? subeno { get; set; }
        public byte? iptal { get; set; }
        public byte? durum { get; set; }
        public short? dovizno { get; set; }
        public string yetki_kodu { get; set; }
        public string yetkili { get; set; }
        public string adres { get; set; }
        public string aciklama { get; set; }
        public short? ekleyen { get; set; }
        public DateTime? ekleme_tarih { get; set; }
        public short? duzelten { get; set; }
        public DateTime? duzeltme_tarih { get; set; }
        public byte? raporla { get; set; }
    }

    /// <summary>
    /// Holds one row per user, keyed by kullanicino. Its subeno, depono, kasano, bankano, dovizno
    /// and saticino are all int?, and each shares a name with the int key of another table in this
    /// file, so a value can be passed straight to a lookup on that table once null is ruled out.
    /// </summary>
    [Table("tb_param")]
    public class IRParamTb
    {
        [ExplicitKey]
        public short kullanicino { get; set; }
        public int? subeno { get; set; }
        public int? depono { get; set; }
        public int? kasano { get; set; }
        public int? bankano { get; set; }
        public int? dovizno { get; set; }
        public int? saticino { get; set; }
        public byte? ozel { get; set; }
        public byte? vallavex_posac { get; set; }
        public byte? vallavex_resac { get; set; }
        public byte? vallavex_kios { get; set; }
        /// <summary>
        /// These byte? switches are nullable, so an unset column reads as null rather than 0;
        /// callers that treat them as on or off must decide what null means.
        /// </summary>
        public byte? urun_ipt_y { get; set; }
        public byte? iptal_y { get; set; }
        public byte? rapor_y { get; set; }
        public byte? gunluk_kasa { get; set; }
        public byte? takvim_ac { get; set; }
        public int? carino { get; set; }
        public string islem_kod { get; set; }
        public byte? cikis_y { get; set; }
        public byte? islem_y { get; set; }
        public int? depono_i { get; set; }
        public short? pos_islem { get; set; }
        public int? pos_yetki { get; set; }
        public byte? yeni_siparis { get; set; }
        public int? kcarino { get; set; }
        public short? ekleyen { get; set; }
        public DateTime? ekleme_tarih { get; set; }
        public short? duzelten { get; set; }
        public DateTime? duzeltme_tarih { get; set; }
        public string belge_yetki { get; set; }
        public byte? afiyat_acik { get; set; }
        public byte? ikram_y { get; set; }
        public string fiyat_yetki { get; set; }
    }

    /// <summary>
    /// Describes a POS terminal. Its port, path, IP and connection settings are free strings, and
    /// no format is checked here.
    /// </summary>
    [Table("tb_pos")]
    public class IRPosTb
    {
        [ExplicitKey]
        public int posno { get; set; }
        public string pos_kodu { get; set; }
        public string pos_adi { get; set; }
        public string pos_serino { get; set; }
        public byte? durum { get; set; }
        public byte? kart_tip { get; set; }
        public string arac_plaka { get; set; }
        public string sdf_yolu { get; set; }
        public string terazi_port { get; set; }
        public string cekmece_port { get; set; }
        public string ekran_port { get; set; }
        public string akasa_port { get; set; }
        public byte? must_ekran { get; set; }
        public byte? terazi_tip { get; set; }
        public string eirsaliye_seri { get; set; }
        public string earsiv_seri { get; set; }
        public string efatura_seri { get; set; }
        public byte? aktarim_uyar { get; set; }
        public byte? entegre_uyar { get; set; }
        public byte? yeni_ravipos { get; set; }
        public string fis_seri { get; set; }
        public string fatura_seri { get; set; }
        public byte? yeni_belge { get; set; }
        public short? ekleyen { get; set; }
        public DateTime? ekleme_tarih { get; set; }
        public short? duzelten { get; set; }
        public DateTime? duzeltme_tarih { get; set; }
        public string getir_ip { get; set; }
        public string aktar_ip { get; set; }
        public string akasa_ip { get; set; }
        public byte? rpos_ekran { get; set; }
        public byte? fiyat_sil { get; set; }
        public byte? tum_skart { get; set; }
        public string baglanti { get; set; }
        /// <summary>
        /// subeno comes last here but near the top in the other classes; Contrib maps by name, so
        /// property order has no effect.
        /// </summary>
        public int? subeno { get; set; }
    }

    [Table("tb_satici")]
    public class IRSaticiTb
    {
        [ExplicitKey]
        public int saticino { get; set; }
        public string satici_kodu { get; set; }
        public string satici_adi { get; set; }
        public string satici_soyadi { get; set; }
        public byte? iptal { get; set; }
        public byte? durum { get; set; }
        public byte? kart_tip { get; set; }
        public byte? satici_tip { get; set; }
        public int? carino { get; set; }
        public string tc_kimlikno { get; set; }
        public short? gorevno { get; set; }
        /// <summary>
        /// prim_orani and maas_tutar are double?, so amounts are binary floating point and may not
        /// hold decimal values exactly.
        /// </summary>
        public double? prim_orani { get; set; }
        public byte? irsaliye_onay { get; set; }
        public byte? onay_goster { get; set; }
        public string yetki_kodu { get; set; }
        public string grup_kodu { get; set; }
        public string ozel_kodu { get; set; }
        public string rapor_grup { get; set; }
        /// <summary>
        /// Both dates are optional, and nothing here requires cikis_tarih to fall after
        /// giris_tarih.
        /// </summary>
        public DateTime? giris_tarih { get; set; }
        public DateTime? cikis_tarih { get; set; }
        public double? maas_tutar { get; set; }
        public string yetki { get; set; }
        public short? ekleyen { get; set; }
        public DateTime? ekleme_tarih { get; set; }
        public short? duzelten { get; set; }
        public DateTime? duzeltme_tarih { get; set; }
    }


    /// <summary>
    /// kisino matches the name and type of IRKisiTb's key. basvuruno is assigned by the caller,
    /// unlike IRTespitTb, whose key is generated.
    /// </summary>
    [Table("tb_basvuru")]
    public class IRBasvuruTb
    {
        [ExplicitKey]
        public int basvuruno { get; set; }
        public byte? kilit { get; set; }
        public DateTime? tarih { get; set; }
        public int? kisino { get; set; }
        public string b_nedeni { get; set; }
        public string b_aciklama { get; set; }
        public byte? acil_drm { get; set; }
    }


    /// <summary>
    /// Identity details of a person. The place ids are short?, as in IRBankaTb and unlike
    /// IRAdresTb's int? columns.
    /// </summary>
    [Table("tb_kimlik")]
    public class IRKimlikTb
    {
        /// <summary>
        /// [Key] marks arefno as generated by the database: Contrib's Insert leaves it out of the
        /// INSERT and returns the new value, so any number set before the call is ignored.
        /// </summary>
        [Key]
        public int arefno { get; set; }
        public string tc_kimlikno { get; set; }
        public string adi { get; set; }
        public string soyadi { get; set; }
        public string seri_no { get; set; }
        public string baba_adi { get; set; }
        public string ana_adi { get; set; }
        public string dogum_yeri { get; set; }
        public DateTime? dogum_tarih { get; set; }
        public byte? cinsiyet { get; set; }
        public short? medeni_hal { get; set; }
        public byte? kan_grubu { get; set; }
        public short? ulkeno { get; set; }
        public short? ilno { get; set; }
        public short? ilceno { get; set; }
        public short? semtno { get; set; }
        public short? mahalleno { get; set; }
        public string cilt_no { get; set; }
        public string aile_sirano { get; set; }
        public string sira_no { get; set; }
        public string kayit_no { get; set; }
    }


    /// <summary>
    /// Main person row, keyed by a kisino the caller chooses. Besides the ekleyen and duzelten
    /// pairs it carries silen and silme_tarih, yet Contrib's Delete removes the row whatever those
    /// columns hold.
    /// </summary>
    [Table("tb_kisi")]
    public class IRKisiTb
    {
        [ExplicitKey]
        public int kisino { get; set; }
        public string tc_kimlikno { get; set; }
        public string adi { get; set; }
        public string soyadi { get; set; }
        public byte? durum { get; set; }
        public byte? iptal { get; set; }
        public byte? kart_tip { get; set; }
        /// <summary>
        /// asil_kisino has the type of the kisino key, and nothing here stops it from holding the
        /// row's own kisino.
        /// </summary>
        public int? asil_kisino { get; set; }
        public string ref_kodu { get; set; }
        public int? carino { get; set; }
        public string dosya_no { get; set; }
        public string grup_kodu { get; set; }
        public string ozel_kodu { get; set; }
        public byte? baba_durum { get; set; }
        public byte? ana_durum { get; set; }
        public string calisma_is { get; set; }
        public string gelir_durum { get; set; }
        public string gider_durum { get; set; }
        public string borc_durum { get; set; }
        public short? sgkno { get; set; }
        public short? saglikno { get; set; }
        public string yardim_durum { get; set; }
        public string okuyan_bilgi { get; set; }
        public string diger_bilgi { get; set; }
        public string yapacak_is { get; set; }
        public string barinma { get; set; }
        public string evdeki_esya { get; set; }
        public string eksik_esya { get; set; }
        public DateTime? randevu_tarih { get; set; }
        public string aciklama { get; set; }
        /// <summary>
        /// adres_sirano is byte?, narrower than IRAdresTb.sirano (short), so only values 0 to 255
        /// fit here.
        /// </summary>
        public byte? adres_sirano { get; set; }
        public string ayakno { get; set; }
        public string bedenno { get; set; }
        public double? top_gelir { get; set; }
        public string aile_nufus { get; set; }
        public short? gorevno { get; set; }
        public short? yakinlikno { get; set; }
        public short? okulno { get; set; }
        public string okul_adi { get; set; }
        public string okul_bolum { get; set; }
        public string okul_sinif { get; set; }
        public double? not_ort { get; set; }
        public string egitim_sure { get; set; }
        public string okul_ogrno { get; set; }
        public string alt_dersler { get; set; }
        public short? ekleyen { get; set; }
        public DateTime? ekleme_tarih { get; set; }
        public short? duzelten { get; set; }
        public DateTime? duzeltme_tarih { get; set; }
        public short? silen { get; set; }
        public DateTime? silme_tarih { get; set; }
        public double? nakit_limit { get; set; }
        public string burs_aciklama { get; set; }
        public short? egitim_dno { get; set; }
        public string kisi_banka { get; set; }
        public string iban_bilgi { get; set; }
        public DateTime? ana_tarih { get; set; }
        public DateTime? baba_tarih { get; set; }
        public string durum_not { get; set; }
    }

    /// <summary>
    /// The key is generated, as in IRKimlikTb. basvuruno is an int? with the type of IRBasvuruTb's
    /// key, and it is not unique here, so one basvuru may have several tespit rows or none.
    /// </summary>
    [Table("tb_tespit")]
    public class IRTespitTb
    {
        [Key]
        public int tespitno { get; set; }
        public DateTime? tarih { get; set; }
        public int? basvuruno { get; set; }
        public string t_yapan { get; set; }
        public string t_durum { get; set; }
        public string t_aciklama { get; set; }
        public string aile_ifade { get; set; }
        public string ihtiyac_esya { get; set; }
        public string tespit_derece { get; set; }
    }
}
