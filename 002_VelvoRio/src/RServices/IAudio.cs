/*
 * Contract for playing an audio file given its file name.
 */
namespace VelvoRio.RServices
{
    public interface IAudio
    {
        void PlayAudioFile(string fileName);
    }
}
