/*
 * Data carriers holding a starting position and life points that factories copy into new entities;
 * shot states also carry a direction.
 */
using CthulhuDomain.GameEntities;

namespace CthulhuDomain
{
	public abstract class EntityState
	{			
		public IVector2 StartingPosition { get; set; }
		public virtual int LifePoints { get; set; }                   
                    
	}
	
	public class CthulhuState : EntityState{}
	
	public class PlayerState : EntityState{}
		
	public class ShootState : EntityState
	{
		public DomainEntity.eDirection Direction { get; set; }                    
	}
	
	public class BangState : EntityState{}
}
