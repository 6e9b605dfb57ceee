using LorveRio;

namespace VelvoRio.Models
{
    /// <summary>
    /// Null = 0
    /// Doviz = -1,
    /// YetkiKodu = 80,
    /// ProjeKodu = 81,
    /// IslemKodu = 82,
    /// RaporKodu = 83,
    /// BelgeTipi = 84,
    /// BelgeDetay = 85
    /// </summary>
    public enum GenelTanim : short
    {
        /// <summary>
        /// Doviz is the only negative value. The short backing allows it, and Null at 0 is the
        /// default for an unset field.
        /// </summary>
        Null = 0,
        Doviz = -1,
        YetkiKodu = 80,
        ProjeKodu = 81,
        IslemKodu = 82,
        RaporKodu = 83,
        BelgeTipi = 84,
        BelgeDetay = 85
    }
}
