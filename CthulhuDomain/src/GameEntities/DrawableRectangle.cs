/*
 * Holds a texture, a position, a size and a tint, and draws the top-left Width by Height region of
 * the texture at that position.
 */
using Microsoft.Xna.Framework;

namespace CthulhuDomain.GameEntities
{
    public class DrawableRectangle
    {
        private IColor _color;
        private IVector2 _position;
        private IRectangle _destinationRectangle;
        private int _width;
        private int _height;
        private IGraphicResource _texture;

        public IColor Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public IVector2 Position
        {
            get { return _position; }
            set { _position = value; }
        }

        public IRectangle DestinationRectangle
        {
            get { return _destinationRectangle; }
            set { _destinationRectangle = value; }
        }

        protected int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        protected int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public IGraphicResource Texture
        {
            get { return _texture; }
            set { _texture = value; }
        }

        public DrawableRectangle(IGraphicResource texture, IVector2 position, IRectangle rectangle, IColor color)
        {
            Texture = texture;
            // Copies X and Y into a new vector, so later changes to the caller's vector do not
            // move this rectangle.
            Position = new Vector2Adapter(position.X, position.Y);
            Width = rectangle.Width;
            Height = rectangle.Height;
            // Keeps only the size of the given rectangle; its X and Y are dropped and the origin
            // becomes 0,0.
            DestinationRectangle = new RectangleAdapter(0, 0, rectangle.Width, rectangle.Height);
            // A null colour becomes white, which in XNA draws the texture with its own colours.
            Color = color ?? new ColorAdapter(Microsoft.Xna.Framework.Color.White);
        }

        public void Draw(ISpriteBatch spriteBatch)
        {
            // The source region always starts at the texture's top-left corner, whatever
            // DestinationRectangle holds.
            spriteBatch.Draw(Texture, Position, new RectangleAdapter(0, 0, Width, Height), Color);
        }
    }
}
