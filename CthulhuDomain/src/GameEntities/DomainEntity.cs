/*
 * Base type for game objects that move, animate, draw and collide. Movement goes to a
 * MovementStrategy, drawing goes to an ISpriteBatch using one frame of a horizontal strip in
 * Texture chosen by CurrentFrame and Width, and collision uses Intersect's bounding boxes.
 * Projectiles and power-ups live in the public Shoots and PowerUps lists, which
 * RemoveEntityOutOfContext prunes once entries reach the top. Size, speed, position and damage are
 * abstract, so each subclass picks its own storage; the static TextureByType picks a shared asset
 * per power-up type.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using CthulhuDomain.Strategies;
using CthulhuDomain.Services;

namespace CthulhuDomain.GameEntities
{
    public abstract class DomainEntity : IPower
    {
        public enum eDirection
        {
            None,
            Up,
            Down
        }

        protected IVector2 pos;
        private int currentFrame;
        protected int timeSinceLastFrame;

        /// <summary>
        /// May be null for ShootsCount, which then reports zero, but RemoveEntityOutOfContext and
        /// the index accessors need a list.
        /// </summary>
        public List<DomainEntity> Shoots;

        /// <summary>
        /// May be null; PowerUpsCount and RemoveEntityOutOfContext treat null as no power-ups.
        /// </summary>
        public List<DomainEntity> PowerUps;

        private int _lifePoint;
        /// <summary>
        /// Zero means a single still image; IsAnimated is true only for a positive count.
        /// </summary>
        private int _frameColumns = 0;
        private IGraphicResource _Texture;
        private MovementStrategy _moveStrategy;

        private Score _scores;
        private DomainEntity _protoTypeChild;

        // Configuration from configurator, I know it should be done on concrete factory, but we can't pass a configuration and a contentManager
        // because hierarchy complexity.
        private float _bulletSpeed = 2;
       

        #region DomainEntity Attributes

        public abstract int Height
        {
            get;
            set;
        }

        public abstract int Width
        {
            get;
            set;
        }

        public abstract float Speed
        {
            get;
            set;
        }

        public abstract IVector2 Position
        {
            get;
            set;
        }

        public virtual int LifePoint
        {
            get
            {
                return _lifePoint;
            }
            set
            {
                _lifePoint = value;
            }
        }

        public abstract int Damage
        {
            get;
        }

        public virtual int Amount
        {
            get
            {
                return this.Score.Amount;
            }
        }

        public virtual int FrameColumns
        {
            get
            {
                return _frameColumns;
            }
            set
            {
                _frameColumns = value;
            }
        }

        public IGraphicResource Texture
        {
            get { return _Texture; }
            set { _Texture = value; }
        }

        public bool IsAnimated
        {
            get
            {
                return FrameColumns > 0;
            }
        }

        public int CurrentFrame
        {
            get {
                // Wraps the stored frame back to 0 as it is read, e.g. with FrameColumns 4 a frame
                // set to 4 reads as 0; with FrameColumns 0 it always reads 0, so a still image
                // draws its first column.
                if (currentFrame >= FrameColumns)
                    currentFrame = 0;

                return currentFrame; 
            }
            set { currentFrame = value; }
        }

        protected virtual int Mpf
        {
            get
            {
                return 60;//msegs por frame
            }
        }

        public MovementStrategy MovementStrategy
        {
            get
            {
                return _moveStrategy;
            }
            set
            {
                _moveStrategy = value;
            }
        }

        public Score Score
        {
            get { return _scores; }
            set { _scores = value; }
        }

        #endregion

        #region Public Methods

        public void Move(IRectangle context)
        {
            // MovementStrategy must be assigned first; a null strategy throws
            // NullReferenceException here and in the other Move overloads.
            MovementStrategy.Move(context);
        }

        public void Move(IRectangle context, Keys[] keys)
        {
            MovementStrategy.Move(context, keys);
        }

        public void Move(IRectangle context, IGameTime time)
        {
            MovementStrategy.Move(context, time);
        }

        /// <summary>
        /// Empty hooks; a subclass overrides the overload that matches how it is driven: by time,
        /// by context and time, or by pressed keys.
        /// </summary>
        public virtual void Update(IGameTime gameTime)
        {
        }

        public virtual void Update(IRectangle context, IGameTime time)
        {
        }

        public virtual void Update(IRectangle context, Keys[] keys)
        {

        }

        public virtual void Draw(ISpriteBatch spriteBatch)
        {
            // A white tint draws the texture with its own colours in XNA.
            Draw(spriteBatch, new ColorAdapter(Color.White));
        }

        public virtual void Draw(ISpriteBatch spriteBatch, IColor color)
        {
            // The source rectangle cuts one frame from a horizontal strip: with Width 20 and
            // CurrentFrame 3 it starts at x 60, y 0.
            spriteBatch.Draw(Texture, Position, new RectangleAdapter(CurrentFrame * Width, 0, Width, Height), color);
        }

        public virtual void Draw(ISpriteBatch spriteBatch, IColor color, float scale, int zIndex)
        {
            // Scale is applied equally on both axes and zIndex is passed on as the layer depth.
            spriteBatch.Draw(Texture, Position, new RectangleAdapter(CurrentFrame * Width, 0, Width, Height), color, new Vector2Adapter(scale,scale), zIndex);
        }

        public DomainEntity ProtoTypeChild
        {
            get { return _protoTypeChild; }
            set { _protoTypeChild = value; }
        }

        public float BulletSpeed
        {
            get
            {
                return _bulletSpeed;
            }
            set
            {
                _bulletSpeed = value;
            }
        }

        public int ShootsCount
        {
            get
            {
                return Shoots != null ? Shoots.Count : 0;
            }
        }

        public int PowerUpsCount
        {
            get
            {
                return PowerUps != null ? PowerUps.Count : 0;
            }
        }

        internal virtual void AddShoot() { }
        internal virtual void AddPowerUp() { }

        protected void RemoveEntityOutOfContext()
        {
            // Drops entries whose Y has reached or passed the top edge at 0; null entries are
            // kept, and TrimExcess then releases spare capacity.
            Shoots.RemoveAll(x => x != null && x.Position.Y <= 0);
            Shoots.TrimExcess();

            // PowerUps is optional here, whereas Shoots must be non-null.
            if (PowerUps == null)
                return;

            PowerUps.RemoveAll(x => x != null && x.Position.Y <= 0);
            PowerUps.TrimExcess();
        }


        /// <summary>
        /// New Decorator for pattern composite compliance
        /// </summary>
        public DomainEntity GetShoot(int index)
        {
            // index must lie in 0 to ShootsCount - 1, otherwise List throws
            // ArgumentOutOfRangeException.
            return Shoots[index];
        }

        public DomainEntity GetPowerUp(int index)
        {
            return PowerUps[index];
        }

        internal bool Intersect(DomainEntity tEntity)
        {
            // Positions are truncated to whole pixels, e.g. X 10.9 becomes 10; XNA
            // Rectangle.Intersects treats boxes that only share an edge as not intersecting.
            RectangleAdapter rectA = new RectangleAdapter((int)Position.X, (int)Position.Y, Width, Height);
            RectangleAdapter rectB = new RectangleAdapter((int)tEntity.Position.X, (int)tEntity.Position.Y, tEntity.Width, tEntity.Height);
            return rectA.Adaptee.Intersects(rectB.Adaptee);

        }

        internal void SetShoot(int index, DomainEntity domainEntity)
        {
            // Replaces an existing entry in place; the list size does not change, so index must
            // already exist.
            Shoots[index] = domainEntity;
        }

        private void SetPowerUp(int index, DomainEntity domainEntity)
        {
            PowerUps[index] = domainEntity;
        }

        #endregion

        #region Power Up


        public void AddPowerUp(DomainEntity domainEntity)
        {
            // Hands the entity to CollisionManager; this entity's own PowerUps list is not
            // touched.
            CollisionManager.AddPowerUp(domainEntity);
        }

        #endregion

        /// <summary>
        ///  Return a color using the life point of an entity.
        /// </summary>
        protected IColor ColorByLifePoint(int lifePoint)
        {
            // Only 1, 2 and 3 have their own colours; 0, negatives and anything above 3 fall to
            // blue, e.g. 5 life points draws blue.
            switch (lifePoint)
            {
                case 1:
                    return new ColorAdapter(Color.White); 
                case 2:
                    return new ColorAdapter(Color.Yellow);
                case 3:
                    return new ColorAdapter(Color.Red);
                default:
                    return new ColorAdapter(Color.Blue);
            }
        }

        #region IPower Members

        private IPowerImplementator _power;

        public virtual IPowerImplementator Power
        {
            get
            {
                return _power;
            }
            set
            {
                _power = value;
            }
        }

        #endregion

        // Asset sharing
        public static IGraphicResource TextureByType(IContentManager contentManager, PowerUpFactory.ePowerUp type)
        {
            // Types with the same shape share one asset name, and None or any unlisted value falls
            // back to ball. XNA's ContentManager returns its cached asset for a repeated name, so
            // each call wraps the same texture in a new adapter.
            switch (type)
            {
                case PowerUpFactory.ePowerUp.Player_Speed:
                case PowerUpFactory.ePowerUp.Player_Slow:
                case PowerUpFactory.ePowerUp.Army_Speed:
                case PowerUpFactory.ePowerUp.Army_Slow:
                    return contentManager.LoadTexture("cube");
                case PowerUpFactory.ePowerUp.Player_Bullet_Speed:
                case PowerUpFactory.ePowerUp.Player_Bullet_Slow:
                case PowerUpFactory.ePowerUp.Army_Bullet_Speed:
                case PowerUpFactory.ePowerUp.Army_Bullet_Slow:
                    return contentManager.LoadTexture("circle");
                case PowerUpFactory.ePowerUp.Life:
                    return contentManager.LoadTexture("star");
                default:
                    return contentManager.LoadTexture("ball");
            }

        }
    }
}
