/*
 * Wraps an XNA Color behind IColor; SpriteBatchAdapter casts it back and reads Adaptee when
 * drawing.
 */
using Microsoft.Xna.Framework;

namespace CthulhuDomain
{
    public class ColorAdapter: IColor
    {
        private Color _color;

        public Color Adaptee
        {
            get { return _color; }
            set { _color = value; }
        }

        public ColorAdapter(Color color)
        {
            Adaptee = color;
        }
    }
}
