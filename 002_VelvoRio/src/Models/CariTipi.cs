namespace VelvoRio.Models
{
    /// <summary>
    /// tb_cari.cari_tip; a new donor is a standard card.
    /// </summary>
    public enum CariTipi : byte
    {
        Standart = 0,
    }
}
