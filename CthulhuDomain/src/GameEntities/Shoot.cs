/*
 * A projectile entity built on DomainEntity, with its own size, speed and fixed damage, positioned
 * through IVector2. Both constructors set a single frame column. The parameterless one starts at
 * the origin, while the other keeps the position object it is given.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;


namespace CthulhuDomain.GameEntities
{
    public sealed class Shoot : DomainEntity
    {

        /// <summary>
        /// Default size is 20 wide by 28 high, and both can be reassigned through Width and Height.
        /// </summary>
        private int _height = 28;

        private int _width = 20;

        public Shoot()
        {
            pos = new Vector2Adapter(0, 0);
            FrameColumns = 1;
        }
        public Shoot(IVector2 position)
        {
            pos = position;            
            FrameColumns = 1;
        }
        
        /// <summary>
        /// Default speed is 3, changeable through Speed.
        /// </summary>
        float speed = 3f;

        public override int Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }


        public override int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        public override float Speed
        {
            get
            {
                return speed;
            }
            set
            {
                speed = value;
            }
        }

        public override IVector2 Position
        {
            get
            {
                return pos;
            }
            set
            {
                pos = value;
            }
        }
        public override int Damage
        {

            // Always one, with no setter.
            get { return 1; }
        }

        
    }
}
