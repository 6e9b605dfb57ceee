/*
 * Async checks and requests for storage read, storage write and camera permissions, each yielding
 * bool.
 */
using System.Threading.Tasks;

namespace VelvoRio.Renderer
{
    public interface VallavexPermission
    {
        Task<bool> CheckAndRequestStorageReadPermission();
        Task<bool> CheckAndRequestStorageWritePermission();
        Task<bool> CheckAndRequestCameraPermission();
    }
}
