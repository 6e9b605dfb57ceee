/*
 * Defines two container classes that carry the same eight lists of cari-related rows: the cari
 * rows themselves with their sellers, banks, plates, phones, addresses, order-taker rows and
 * definitions.
 */
using System.Collections.Generic;

namespace LorveRio
{

    /// <summary>
    /// Every list property starts as null, so a consumer should check or assign each one before
    /// use. CAdresLst rows are keyed by four columns, and matching an address row needs all four.
    /// </summary>
    public class IMelveVanDs
    {
        public List<IRCariTb> CariLst { get; set; }
        public List<IRCariSaticiTb> CSaticiLst { get; set; }
        public List<IRCariBankaTe> CBankaLst { get; set; }
        public List<IRCariPlakaTe> CPlakaLst { get; set; }
        public List<IRCariTelefonTe> CTelefonLst { get; set; }
        public List<IRAdresTb> CAdresLst { get; set; }
        public List<IRSiparisAlanTe> SiparisAlanLst { get; set; }
        public List<IRTanimTb> TanimLst { get; set; }
    }

    /// <summary>
    /// Same lists as IMelveVanDs; a change to one shape has to be made to the other by hand.
    /// </summary>
    public class IRCariDs
    {
        public List<IRCariTb> CariLst { get; set; }
        public List<IRCariSaticiTb> CSaticiLst { get; set; }
        public List<IRCariBankaTe> CBankaLst { get; set; }
        public List<IRCariPlakaTe> CPlakaLst { get; set; }
        public List<IRCariTelefonTe> CTelefonLst { get; set; }
        public List<IRAdresTb> CAdresLst { get; set; }
        public List<IRSiparisAlanTe> SiparisAlanLst { get; set; }
        public List<IRTanimTb> TanimLst { get; set; }

    }
}
