/*
 * Loads assets through an XNA ContentManager and hands them back wrapped in domain adapters, so
 * callers get IGraphicResource values or configuration arrays instead of XNA types.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using CthulhuDomain.GameEntities;

namespace CthulhuDomain
{
    public class ContentManagerAdapter: IContentManager
    {
        private ContentManager _contentManager;

        public ContentManager Adaptee
        {
            get { return _contentManager; }
            set { _contentManager = value; }
        }

        public ContentManagerAdapter(ContentManager manager)
        {
            Adaptee = manager;
        }

        #region IContentManager Members

        public IGraphicResource LoadTexture(string assetName)
        {
            // SpriteBatchAdapter casts textures back to Texture2DAdapter, so textures must be
            // wrapped this way to be drawable.
            return new Texture2DAdapter(Adaptee.Load<Texture2D>(assetName));
        }

        public IGraphicResource LoadFont(string assetName)
        {
            return new SpriteFontAdapter(Adaptee.Load<SpriteFont>(assetName));
        }

        public MatrixConfiguration[] LoadSetUp()
        {
            // The asset name is fixed, so every call loads the same configuration array.
            return Adaptee.Load<MatrixConfiguration[]>("LevelCFG");
        }
        #endregion
    }
}
