/*
 * Enum of application kinds, each pinned to an explicit integer value.
 */
namespace VelvoRio
{
    public enum APPTYPE
    {
        BALIK = 0,
        PETEKTAKIP = 1,
        TELLAVIA = 2,
        RAVIRES = 3,
        RAVIM = 4,
        RAVIYONETICI = 5,
        KURYE = 6,
    }
}
