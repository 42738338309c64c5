/*
 * Power-up effect that gives the player one extra life point and leaves the army unchanged.
 */
using CthulhuDomain.GameEntities;

namespace CthulhuDomain.GameEntities
{
    class PlayerLifeImplementator : PowerImplementator
    { 
        public override void Execute(ref DomainEntity player, ref DomainEntityMatrix army)
        {
            player.LifePoint += 1;
        }
    }
}
