/*
 * Three KdvTip states coded 0 to 2; default is Dahil.
 */
namespace VelvoRio.Models
{
    public enum KdvTip : int
    {
        Dahil = 0,
        Haric = 1,
        Yok = 2
    }
}
