/*
 * Async contract that requests BLE permissions and yields a bool result.
 */
using System.Threading.Tasks;

namespace VelvoRio.RServices
{
    public interface IPermissionsService
    {
        Task<bool> RequestBlePermissions();
    }
}
