/*
 * Derives from CollectionView and adds no members; behaves as its base.
 */
using Xamarin.Forms;

namespace VelvoRio.Renderer
{
    public class BaseCollectionView : CollectionView
    {
    }
}
