namespace VelvoRio.Models
{
    public enum ManagerType : int
    {
        Online = 0,
        Local = 1
    }
    /// <summary>
    /// Tema.
    /// Dark = 1,
    /// Light = 0,
    /// None = -1.
    /// </summary>
    public enum Tema : int
    {
        /// <summary>
        /// None at -1 keeps the unset state apart from Light, which is 0 and the default.
        /// </summary>
        Dark = 1,
        Light = 0,
        None = -1
    }
}
