/*
 * Enum of setup states, with explicit values from 0 to 6.
 */
namespace VelvoRio
{
    public enum KURULUMSTATE
    {
        DOSYAYAZMAIZNIYOK = 0,
        DOSYAVARYAZMAIZNIYOK = 1,
        KURULUMVARYAZMAIZNIYOK = 2,
        KURULUMVARYAZMAIZNIVARYETKIYOK = 3,
        KURULUMVAR = 4,
        KURULUMYOK = 5,
        NONE = 6,
    }
}
