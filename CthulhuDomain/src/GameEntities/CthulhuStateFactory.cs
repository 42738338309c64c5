/*
 * Supplies empty CthulhuState objects for EntityStateFactory.GetFactory to hand out.
 */
using CthulhuDomain.Services;
using CthulhuDomain.Strategies;

namespace CthulhuDomain.GameEntities
{
	public class CthulhuStateFactory : EntityStateFactory
	{
		public override EntityState CreateEntityState()
		{
			return new CthulhuState();
		}
	}
}
