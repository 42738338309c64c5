/*
 * Draws domain sprites and text through an XNA SpriteBatch created on the given device. Each Draw
 * and DrawString casts its interface arguments back to the concrete adapters and passes their
 * Adaptee values on, so any other implementation throws InvalidCastException. As with SpriteBatch
 * itself, draws must come between Begin and End.
 */
using Microsoft.Xna.Framework.Graphics;

namespace CthulhuDomain
{
    public class SpriteBatchAdapter : ISpriteBatch
    {
        private readonly SpriteBatch Adaptee;

        private GraphicsDevice _graphicsDevice;

        public GraphicsDevice GraphicsDevice
        {
            get { return _graphicsDevice; }
            set { _graphicsDevice = value; }
        }

        public SpriteBatchAdapter(GraphicsDevice GraphicsDevice)
        {
            this.GraphicsDevice = GraphicsDevice;
            Adaptee = new SpriteBatch(GraphicsDevice);
        }

        #region ISpriteBatch Members

        public void Begin()
        {
            // Uses SpriteBatch's default settings, so sprites are drawn in the order of the Draw
            // calls.
            Adaptee.Begin();
        }

        public void End()
        {
            Adaptee.End();
        }

        public void Draw(IGraphicResource Texture, IVector2 Position, IRectangle rectangle, IColor color)
        {
            Adaptee.Draw(((Texture2DAdapter)Texture).Adaptee, ((Vector2Adapter)Position).Adaptee, ((RectangleAdapter)rectangle).Adaptee, ((ColorAdapter)color).Adaptee);
        }


        public void Draw(IGraphicResource Texture, IVector2 Position, IRectangle rectangle, IColor color, IVector2 Scale, int LayerDepth)
        {
            // Rotation 0 and origin 0,0 keep the sprite anchored at its top-left corner; Scale
            // supplies separate X and Y factors, and the integer LayerDepth becomes XNA's float
            // depth.
            Adaptee.Draw(((Texture2DAdapter)Texture).Adaptee, ((Vector2Adapter)Position).Adaptee, ((RectangleAdapter)rectangle).Adaptee, ((ColorAdapter)color).Adaptee, 0, new Microsoft.Xna.Framework.Vector2(0, 0), ((Vector2Adapter)Scale).Adaptee, SpriteEffects.None, LayerDepth);
        }

        public void DrawString(IGraphicResource font, string text, IVector2 Position, IColor color)
        {
            Adaptee.DrawString(((SpriteFontAdapter)font).Adaptee, text, ((Vector2Adapter)Position).Adaptee, ((ColorAdapter)color).Adaptee);
        }

        public void DrawString(IGraphicResource font, string text, IVector2 position, IColor color, float scale, int layerDepth)
        {
            // Same fixed rotation and origin, with one scale factor for both axes.
            Adaptee.DrawString(((SpriteFontAdapter)font).Adaptee, text, ((Vector2Adapter)position).Adaptee, ((ColorAdapter)color).Adaptee, 0, new Microsoft.Xna.Framework.Vector2(0, 0), scale, SpriteEffects.None, layerDepth);
        }

        /// <summary>
        /// Rotation is in radians, as XNA expects.
        /// </summary>
        public void DrawString(IGraphicResource font, string text, IVector2 position, IColor color, float rotation, float scale, int layerDepth)
        {
            // Rotation turns about the top-left corner of the text because the origin is fixed at
            // (0,0).
            Adaptee.DrawString(((SpriteFontAdapter)font).Adaptee, text, ((Vector2Adapter)position).Adaptee, ((ColorAdapter)color).Adaptee, rotation, new Microsoft.Xna.Framework.Vector2(0, 0), scale, SpriteEffects.None, layerDepth);
        }

        #endregion      
    }
}
