/*
 * Contract for reading a device ID, opening app permissions, and DosyaIzniVarmi.
 */
namespace VelvoRio.RServices
{
    public interface IGetDeviceInfo
    {
        string GetDeviceID();
        void OpenAppPermissions();
        bool DosyaIzniVarmi();
    }
}
