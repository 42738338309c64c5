/*
 * Wraps an XNA SpriteFont as an IGraphicResource; SpriteBatchAdapter.DrawString casts fonts back
 * to this type to draw.
 */
using Microsoft.Xna.Framework.Graphics;

namespace CthulhuDomain
{
    public class SpriteFontAdapter : IGraphicResource
    {
        private SpriteFont _spriteFont;

        public SpriteFont Adaptee
        {
            get { return _spriteFont; }
            set { _spriteFont = value; }
        }

        public SpriteFontAdapter(SpriteFont font)
        {
            Adaptee = font;
        }
    }
}
