/*
 * Base for movement behaviours bound to one entity; each Move overload does nothing unless a
 * subclass overrides the one its caller uses.
 */
using CthulhuDomain.GameEntities;
using CthulhuDomain.Services;

namespace CthulhuDomain.Strategies
{
    public abstract class MovementStrategy
    {
        protected DomainEntity Subject { get; set; }

        protected MovementStrategy(DomainEntity subject)
        {
            this.Subject = subject;
        }

        public virtual void Move(IRectangle context){ }

        public virtual void Move(IRectangle context, IGameTime time){ }

        public virtual void Move(IRectangle context, Microsoft.Xna.Framework.Input.Keys[] keys) { }
    }
}
