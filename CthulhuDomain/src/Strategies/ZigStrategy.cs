/*
 * Sideways alien movement that drops half a height and reverses at either screen edge, with small
 * random chances to fire or drop a power-up.
 */
using CthulhuDomain.GameEntities;
using CthulhuDomain.Services;

namespace CthulhuDomain.Strategies
{
	public class ZigStrategy : MovementStrategy
	{
		public ZigStrategy(DomainEntity subject) : base(subject) { }

		public override void Move(IRectangle context, IGameTime time)
		{
            Subject.Position = new Vector2Adapter(Subject.Position.X + Subject.Speed, Subject.Position.Y);

            InvertMovement(context);

            int rnd = StaticRandomNumberGenerator.RandomNext(1, 2000);

            // Only a roll of 2 passes, so firing is rare; the power-up roll below works the same
            // way over a wider range.
            if (rnd > 1 && rnd < 3)
                Subject.AddShoot();

            rnd = StaticRandomNumberGenerator.RandomNext(1, 3000);

            if (rnd > 1 && rnd < 3)
                Subject.AddPowerUp();

		}

		private void InvertMovement(IRectangle context)
		{
            if (Subject.Position.X >= context.Width - Subject.Width || Subject.Position.X <= 0)
            {
                //incrementando y per simulare la movimentazione come fosse un quadrato                
                Subject.Position = new Vector2Adapter(Subject.Position.X, Subject.Position.Y + (Subject.Height / 2));
                Subject.Speed *= -1;
            }
		}
	}
}
