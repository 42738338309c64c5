/*
 * Builds shots with the esagon texture and vertical movement.
 */
using CthulhuDomain.Services;
using CthulhuDomain.Strategies;

namespace CthulhuDomain.GameEntities
{
	public class ShootFactory : DomainFactory
	{		
		public override DomainEntity CreateEntity(IContentManager manager)
		{
			return CreateEntity(manager,new ShootState(){LifePoints = 1,StartingPosition = new Vector2Adapter(0, 0), Direction = DomainEntity.eDirection.Up});
		}        

        public override DomainEntity CreateEntity(IContentManager manager,EntityState state)
        {
			Shoot shoot = new Shoot(state.StartingPosition) {LifePoint = state.LifePoints, Texture = manager.LoadTexture("esagon") };
			
			// VerticalMovement gets no direction here, so the enum default applies;
			// Player.AddShoot builds its own strategy with Up.
			shoot.MovementStrategy = new VerticalMovement(shoot);
            
			return shoot;
        }
    }
}
