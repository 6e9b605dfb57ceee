/*
 * Holds one row of reference data as plain auto-properties with no logic of its own: two type and
 * number pairs, a code, several text fields and two optional byte values.
 */
using SQLite;

namespace RO.Models
{
    public class tb_tanim
    {
        #region Member Variables

        public short reftip_ana { get; set; }

        public int refno_ana { get; set; }

        public short reftip { get; set; }

        public int refno { get; set; }

        public string refkodu { get; set; }

        public string aciklama { get; set; }

        /// <summary>
        /// The two byte fields are nullable, so a row can leave them unset.
        /// </summary>
        public byte? grup { get; set; }

        public byte? gg_tip { get; set; }

        public string eklenti { get; set; }

        public string refdevir { get; set; }

        #endregion
    }

}
