/*
 * Loads textures and fonts by asset name as graphic resources, and the matrix setup array.
 */
using CthulhuDomain.GameEntities;

namespace CthulhuDomain
{
    public interface IContentManager
    {

        IGraphicResource LoadTexture(string assetName);
        IGraphicResource LoadFont(string assetName);
        MatrixConfiguration[] LoadSetUp();
    }
}
