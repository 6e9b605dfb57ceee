using Newtonsoft.Json;

namespace VelvoRio.Models
{
    /// <summary>
    /// VallavexM = 0,
    /// VallavexR = 1,
    /// VallavexY = 2,
    /// VallavexB = 3
    /// </summary>
    public enum Proje : int
    {
        /// <summary>
        /// The default value 0 selects VallavexM.
        /// </summary>
        VallavexM = 0,
        VallavexR = 1,
        VallavexY = 2,
        VallavexB = 3
    }
}
