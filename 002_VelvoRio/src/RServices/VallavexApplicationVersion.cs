/*
 * Contract exposing the application's public version as a string.
 */
namespace VelvoRio.RServices
{
    public interface VallavexApplicationVersion
    {
        string ApplicationsPublicVersion();
    }
}
