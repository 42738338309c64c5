/*
 * Maps an entity type to a state factory. Only the Cthulhu type is supported; any other type
 * throws InvalidEnumArgumentException.
 */
using CthulhuDomain.Services;
using CthulhuDomain.Strategies;

namespace CthulhuDomain.GameEntities
{
	public abstract class EntityStateFactory
	{
		public abstract EntityState CreateEntityState();
		
		public static EntityStateFactory GetFactory(DomainFactory.eTypeEntity type)
		{
			switch (type)
			{
				case DomainFactory.eTypeEntity.Cthulhu:
					return new CthulhuStateFactory();			
				default:
					throw new System.ComponentModel.InvalidEnumArgumentException();
			}
		}
	}
}
