/*
 * Builds an alien enemy from a state, giving it the alien1 texture, a zig movement strategy, a
 * shot prototype from the shoot factory and the content manager.
 */
using CthulhuDomain.Services;
using CthulhuDomain.Strategies;

namespace CthulhuDomain.GameEntities
{
    public class CthulhuFactory : DomainFactory
    {
        public override DomainEntity CreateEntity(IContentManager manager)
        {
            // The default alien sits at the origin with one life point.
            return CreateEntity(manager, new CthulhuState() { StartingPosition = new Vector2Adapter(0, 0), LifePoints = 1 });
        }

        public override DomainEntity CreateEntity(IContentManager manager, EntityState state)
        {			
            Cthulhu cthulhu = new Cthulhu(state.StartingPosition) { LifePoint = state.LifePoints, Texture = manager.LoadTexture("alien1") };	                      
                      	          
            cthulhu.MovementStrategy = new ZigStrategy(cthulhu);
            
            cthulhu.ProtoTypeChild = DomainFactory.GetFactory(eTypeEntity.Shoot).CreateEntity(manager);
            
            cthulhu.ContentManager = manager;  
            
            return cthulhu;
        }
    }
}
