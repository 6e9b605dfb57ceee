/*
 * Enum of setup kinds, with explicit integer values 0 to 3.
 */
namespace VelvoRio
{
    public enum KURULUMTYPE
    {
        DEMO = 0,
        STANDART = 1,
        ONLINE = 2,
        SUBELI = 3,
    }
}
