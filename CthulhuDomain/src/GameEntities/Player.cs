/*
 * Player ship moved by pressed keys through its movement strategy, owning a list of shots it fires
 * upward. Each Update moves the ship, prunes shots, then gives every live shot the player's bullet
 * speed and moves it. Draw renders the ship and then its shots. Shots copy ProtoTypeChild, so a
 * factory must set that before AddShoot runs.
 */
using CthulhuDomain.Services;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace CthulhuDomain.GameEntities
{
    /// <summary>
    /// Player controlled class
    /// </summary>

    public sealed class Player : DomainEntity
    {
        private int _height = 50;
        public override int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        private int _width = 48;
        public override int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        private float speed = 4.0f;
        public override float Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        public override IVector2 Position
        {
            get { return pos; }
            set { pos = value; }
        }

        /// <summary>
        /// Damage is fixed at 1.
        /// </summary>
        public override int Damage
        {
            get { return 1; }
        }

        /// <summary>
        /// Constructor of the class Player
        /// </summary>
        public Player()
        {
            pos = new Vector2Adapter(0, 0);
            this.FrameColumns = 19; //sprite's frame columns
            Shoots = new List<DomainEntity>();
        }

        /// <summary>
        /// PlayerFactory builds the ship through this constructor, so FrameColumns is not set here.
        /// </summary>
        public Player(IVector2 position)
        {
            pos = position; 
            Shoots = new List<DomainEntity>();
        }

        public override void Update(IRectangle context,Microsoft.Xna.Framework.Input.Keys[] keys)
        {
            Move(context, keys); //user controlled movement

            this.RemoveEntityOutOfContext();
            //Bullet movement
            foreach (DomainEntity entity in Shoots.Where(item => item != null))
            {
                // Bullet speed is copied every frame, so a bullet-speed power-up also affects
                // shots already in flight.
                entity.Speed = this.BulletSpeed;
                entity.Move(context);
            }
        }

        public override void Draw(ISpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            // The out-of-context removal also runs before drawing, not only in Update.
            this.RemoveEntityOutOfContext();
            //bullet drawning
            foreach (DomainEntity entity in Shoots.Where(item => item != null))
                entity.Draw(spriteBatch);
        }

        internal override void AddShoot()
        {
            // The shot starts one ship height above the ship's position and copies the prototype's
            // texture and size, for example 22 by 22 as set by PlayerFactory.
            Shoot s = new Shoot(new Vector2Adapter(Position.X, Position.Y - Height))
            {
                Texture = this.ProtoTypeChild.Texture,
                Width = ProtoTypeChild.Width,
                Height = ProtoTypeChild.Height
            };

            s.MovementStrategy = new CthulhuDomain.Strategies.VerticalMovement(s, eDirection.Up);
            //add shoot		        
            Shoots.Add(s);
        }
    }
}
