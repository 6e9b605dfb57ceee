namespace VelvoRio.Models
{
    /// <summary>
    /// te_fis_detay.pesin of a document: Pesin marks a cash document (cash donation and cash aid,
    /// the value tellavia/getlist filters cash aid by).
    /// </summary>
    public enum EvrakOdemePesin : byte
    {
        Pesin = 5,
    }
}
