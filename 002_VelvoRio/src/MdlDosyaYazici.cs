/*
 * Holds a status string and two string lists; both lists start empty, so callers can add to them
 * without a null check.
 */
using System.Collections.Generic;

namespace VelvoRio
{
    public class MdlDosyaYazici
    {
        public MdlDosyaYazici()
        {
        }

        public string Durum { get; set; }
        public List<string> Tasarimlar { get; set; } = new List<string>();
        public List<string> Yazicilar { get; set; } = new List<string>();
    }
}
