/*
 * Builds the player ship with three lives by default, keyboard movement, and a shot prototype that
 * is re-textured and resized for player bullets.
 */
using CthulhuDomain.Services;
using CthulhuDomain.Strategies;

namespace CthulhuDomain.GameEntities
{
	public class PlayerFactory : DomainFactory
	{		
		public override DomainEntity CreateEntity(IContentManager manager)
		{            
            return CreateEntity(manager, new PlayerState(){ LifePoints = 3, StartingPosition = new Vector2Adapter(0, 0)});
		}

        public override DomainEntity CreateEntity(IContentManager manager, EntityState state)
        {
			Player player = new Player(state.StartingPosition) { LifePoint = state.LifePoints, Texture = manager.LoadTexture("ship2")  };
			         
			player.MovementStrategy = new UserMovement(player);
            
            // The prototype comes from the shoot factory with its own texture, which is then
            // replaced. Its 22 by 22 size is what AddShoot copies into each bullet.
            player.ProtoTypeChild = DomainFactory.GetFactory(eTypeEntity.Shoot).CreateEntity(manager);
            
            player.ProtoTypeChild.Texture = manager.LoadTexture("triangle");           
            
            player.ProtoTypeChild.Width = 22;
            player.ProtoTypeChild.Height = 22;
            
			return player;
        }
	}
}
