/*
 * Wraps an XNA Texture2D as an IGraphicResource; SpriteBatchAdapter casts textures back to this
 * type to draw them.
 */
using Microsoft.Xna.Framework.Graphics;

namespace CthulhuDomain
{
    public class Texture2DAdapter : IGraphicResource
    {
        private Texture2D _texture2D;

        public Texture2D Adaptee
        {
            get { return _texture2D; }
            set { _texture2D = value; }
        }

        public Texture2DAdapter(Texture2D texture)
        {
            Adaptee = texture;
        }
    }
}
