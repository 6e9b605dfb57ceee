/*
 * Bundles the data behind a transfer report in two forms: the DataTable forms (_Car, _Det, _Bas)
 * and the typed forms (_car, _bas, _det, _stokL), plus the fiche type. Only _Car is created here;
 * the others stay null until assigned.
 */
using System.Collections.Generic;

namespace VelvoRio.Models
{
    public class MdlAktarimRapor
    {
        public MdlAktarimRapor()
        {
            _Car = new CariTb();
        }
        public CariTb _Car { get; set; }
        public StokFisDetayTb _Det { get; set; }
        public StokFisTb _Bas { get; set; }

        public m_tb_cari _car { get; set; }
        public m_te_fis_detay _bas { get; set; }
        public List<m_te_fis_detay> _det { get; set; }
        public List<m_tb_stok> _stokL { get; set; }
        public FisTip tipi { get; set; }
    }
}
