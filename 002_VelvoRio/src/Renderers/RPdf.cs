/*
 * Contract to check and share a PDF keyed by an ettnNo string.
 */
using System.Threading.Tasks;

namespace VelvoRio.Renderers
{
    public interface RPdf
    {
        bool PdfControl(string ettnNo);
        Task PdfPaylas(string ettnNo);
    }
}
