namespace VelvoRio.Models
{
    /// <summary>
    /// Online = 0
    /// Ofline = 1
    /// </summary>
    public enum OnlineOfline : int
    {
        /// <summary>
        /// The default value 0 means Online.
        /// </summary>
        Online = 0,
        Ofline  = 1
    }
}
