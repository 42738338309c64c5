/*
 * Concrete DomainEntity for a collectable power-up: it keeps its own size, speed and position,
 * deals 0 damage and carries its effect in Power, which PowerUpFactory fills in together with a
 * size that replaces the 15 by 15 default.
 */
using Microsoft.Xna.Framework.Input;

namespace CthulhuDomain.GameEntities
{
    public class PowerUp : DomainEntity
    {
        private float _speed = 2;
        private int _height = 15;
        private int _width = 15;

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
                return _speed;
            }
            set
            {
                _speed = value;
            }
        }
        /// <summary>
        /// Starts null; Draw, Intersect and RemoveEntityOutOfContext read Position, so it must be
        /// assigned before any of them run.
        /// </summary>
        private 
        IVector2 position;
        public override IVector2 Position
        {
            get
            {
                return position;
            }
            set
            {
               position = value;
            }
        }
        public override int Damage
        {
            get {
                // Not Damage
                return 0;
            }
        }

        /// <summary>
        /// Forwards to DomainEntity's storage, so getting and setting behave as in the base class.
        /// </summary>
        public override IPowerImplementator Power
        {
            get
            {
                return base.Power;
            }
            set
            {
                base.Power = value;
            }
        }
    }
}
