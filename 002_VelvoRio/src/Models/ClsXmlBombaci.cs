/*
 * Defines the shipment data used for XML loading and for the local SQLite tables. Shipment carries
 * both an XmlRoot and a Table attribute, so one shape serves the XML file and the stored row.
 * BaseShipment adds the sender and receiver plus date display strings. Sender rows and
 * UrunBarkodBirim barcode rows refer to their shipment only through a SHIPMENTID value.
 * ClsXmlBombaci wraps a single BaseShipment.
 */
using VelvoRio.Modelss;
using SQLite;
using System;
using System.Xml.Serialization;

namespace VelvoRio.Models
{
    public class ClsXmlBombaci
    {
        public BaseShipment Shipment { get; set; }
    }

    /// <summary>
    /// MessageTime is kept as text. It is converted to a date only for display, by
    /// BaseShipment.MessageTimeStr.
    /// </summary>
    [XmlRoot(ElementName = "Shipment")]
    [Table("Shipment")]
    public class Shipment
    {
        /// <summary>
        /// The key is a long that SQLite fills on insert. SHIPMENTID in Sender and UrunBarkodBirim
        /// holds this value.
        /// </summary>
        [AutoIncrement, PrimaryKey]
        public long ID { get; set; }

        public string MessageID { get; set; }
        public string MessageTime { get; set; }
        public string MessageType { get; set; }
        public string DeliveryNoteNumber { get; set; }
        public string SummaryItems { get; set; }
        public string FileType { get; set; }
        public string FileVersion { get; set; }
        public string FileCreator { get; set; }
        public int UrunSayisi { get; set; }
        public int PaketSayisi { get; set; }
        public int KoliSayisi { get; set; }
        public string FileName { get; set; }
        public string Hash { get; set; }
        public DateTime YuklemeTarihi { get; set; }

    }
    public class BaseShipment : Shipment
    {
        public Sender Sender { get; set; }

        public Sender Receiver { get; set; }
        /// <summary>
        /// ConvertF1.DtmX turns the raw text into a date, and ToLongDateString then formats it in
        /// the current culture without the time part.
        /// </summary>
        public string MessageTimeStr { get => ConvertF1.DtmX(MessageTime).ToLongDateString(); }
        public string YuklemeTarihiStr { get => ConvertF1.DtmX(YuklemeTarihi).ToLongDateString(); }
    }
    [XmlRoot(ElementName = "Sender")]
    [Table("Sender")]
    public class Sender
    {
        [AutoIncrement, PrimaryKey]
        public long ID { get; set; }

        /// <summary>
        /// The link to the owning Shipment is by value only; no foreign key is declared, so the
        /// code that inserts rows must set it to the saved Shipment.ID.
        /// </summary>
        public long SHIPMENTID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int Tip { get; set; }
    }
    public class UrunBarkodBirim
    {
        [AutoIncrement, PrimaryKey]
        public long ID { get; set; }

        public long SHIPMENTID { get; set; }
        public string PSN { get; set; }
        public string SID { get; set; }
        public int DERECE { get; set; }
        public string PACKAGINGLEVEL { get; set; }
        /// <summary>
        /// The Unique attribute makes sqlite-net create a unique index, so inserting a second row
        /// with the same URUNBARKOD fails with a constraint error.
        /// </summary>
        [Unique]
        public string URUNBARKOD { get; set; }
        public string PAKETBARKOD { get; set; }
        public string KOLIBARKOD { get; set; }

        public int BARKODID { get; set; }
        public string TAMBARKOD { get; set; }
        public string URUNADI { get; set; }

        public bool SEC { get; set; }
        public int Q { get; set; }

    }
}
