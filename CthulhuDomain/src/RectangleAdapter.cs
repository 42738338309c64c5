/*
 * Wraps an XNA Rectangle behind IRectangle; SpriteBatchAdapter and DomainEntity.Intersect read
 * Adaptee to get the XNA value back.
 */
using Microsoft.Xna.Framework;

namespace CthulhuDomain
{
    public class RectangleAdapter : IRectangle
    {
        private Rectangle _adaptee;

        public Rectangle Adaptee
        {
            // Rectangle is a struct, so this getter returns a copy; changing that copy leaves the
            // adapter unchanged.
            get { return _adaptee; }
            set { _adaptee = value; }
        }

        public RectangleAdapter(int x, int y, int width, int height)
        {
            Adaptee = new Rectangle(x, y, width, height);
        }

        #region IRectangle Members

        public int Height
        {
            get
            {
                return Adaptee.Height;
            }
            set
            {
                // Writes through the field because a struct returned by a property cannot be
                // changed in place; the other setters do the same.
                _adaptee.Height = value;
            }
        }

        public int Width
        {
            get
            {
                return Adaptee.Width;
            }
            set
            {
                _adaptee.Width = value;
            }
        }

        public int X
        {
            get
            {
                return Adaptee.X;
            }
            set
            {
                _adaptee.X = value;
            }
        }

        public int Y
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
