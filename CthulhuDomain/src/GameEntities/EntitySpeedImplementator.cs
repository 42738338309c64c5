/*
 * Power-up effect that changes movement speed by one unit. It changes either the player's own
 * speed or the shared speed of the enemy matrix, which the matrix pushes into every alien on its
 * next Update.
 */
using CthulhuDomain.GameEntities;

namespace CthulhuDomain.GameEntities
{
    class EntitySpeedImplementator : PowerImplementator
    {
        public  EntitySpeedImplementator(eTargetEntity target, PowerUpFactory.ePowerUp type)
        {
            this.typePowerUp = type;
            this.targetEntity = target;
        }
        public override void Execute(ref DomainEntity player, ref DomainEntityMatrix army)
        {
            // As with the bullet effect, Player and Army variants share a branch, and targetEntity
            // alone picks what changes.
            switch (this.typePowerUp)
            {
                case PowerUpFactory.ePowerUp.Player_Speed: 
                case PowerUpFactory.ePowerUp.Army_Speed:
                    switch (this.targetEntity)
                    {
                        case eTargetEntity.Player:
                            player.Speed += 1f;
                            break;
                        case eTargetEntity.Army:
                            army.Speed += 1f;
                            break;
                        default:
                            break;
                    }
                    break;
                case   PowerUpFactory.ePowerUp.Player_Slow:
                case PowerUpFactory.ePowerUp.Army_Slow:
                    switch (this.targetEntity)
                    {
                        case eTargetEntity.Player:
                            // Slowing only happens above 2: a speed of 3 drops to 2, but 2 stays
                            // at 2, so whole-number speeds never fall below 2.
                            if(player.Speed > 2f)
                                player.Speed -= 1f;
                            break;
                        case eTargetEntity.Army:
                            if(army.Speed >2f)
                                army.Speed -= 1f;
                            break;
                        default:
                            break;
                    }
                    break;               
            }
        }
    }
}
