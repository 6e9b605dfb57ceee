namespace VelvoRio.Models
{
    /// <summary>
    /// Tartım, Durum, Evet-Hayır, Operasyon, Hasat, Ölüm Nedeni
    /// </summary>
    public enum EnumType
    {
        /// <summary>
        /// These values are contiguous from 0, so they can index a dropdown list directly.
        /// </summary>
        Tartim = 0,
        Durum = 1,
        EH = 2,
        Operasyon = 3,
        Hasat = 4,
        OlumSebep = 5
    }
}
