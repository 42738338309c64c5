/*
 * Wraps an XNA Vector2 behind IVector2 for positions and scales; SpriteBatchAdapter reads Adaptee
 * when drawing.
 */
using Microsoft.Xna.Framework;

namespace CthulhuDomain
{
    public class Vector2Adapter : IVector2
    {
        private Vector2 _adaptee;

        public Vector2 Adaptee
        {
            get { return _adaptee; }
            set { _adaptee = value; }
        }

        public Vector2Adapter(float x, float y)
        {
            Adaptee = new Vector2(x, y);
        }

        #region IVector2 Members

        public float X
        {
            get
            {
                return Adaptee.X;
            }
            set
            {
                // Writes to the field because Vector2 is a struct and the property getter would
                // only return a copy; Y's setter does the same.
                _adaptee.X = value;
            }
        }

        public float Y
        {
            get
            {
                return Adaptee.Y;
            }
            set
            {
                _adaptee.Y = value;
            }
        }

        #endregion
    }
}
