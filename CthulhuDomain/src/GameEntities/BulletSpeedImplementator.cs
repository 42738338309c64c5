/*
 * Power-up effect that raises or lowers bullet speed by one unit. The power-up type picks speed-up
 * or slow-down, and the target picks whose bullets change. A Player target changes the player's
 * own bullet speed. An Army target changes the bullet speed of the stage held by CollisionManager,
 * not the army matrix passed in.
 */
using CthulhuDomain.GameEntities;
using CthulhuDomain.Services;

namespace CthulhuDomain.GameEntities
{
    class BulletSpeedImplementator : PowerImplementator
    {
        public BulletSpeedImplementator(eTargetEntity target, PowerUpFactory.ePowerUp type)
        {
            this.typePowerUp = type;
            this.targetEntity = target;
        }
        public override void Execute(ref DomainEntity player, ref DomainEntityMatrix army)
        {
            // Player and Army variants of each type share one branch, and only targetEntity
            // decides which value changes. So Army_Bullet_Speed with a Player target still speeds
            // up the player's bullets.
            switch (this.typePowerUp)
            {
                case PowerUpFactory.ePowerUp.Player_Bullet_Speed:
                case PowerUpFactory.ePowerUp.Army_Bullet_Speed:
                    switch (this.targetEntity)
                    {
                        case eTargetEntity.Player:
                            player.BulletSpeed += 1f;
                            break;
                        case eTargetEntity.Army:
                            
                            CollisionManager.CurrentStage.BulletSpeed += 1f;
                            break;
                        default:
                            break;
                    }
                    break;
                case  PowerUpFactory.ePowerUp.Player_Bullet_Slow:         
                 case PowerUpFactory.ePowerUp.Army_Bullet_Slow:
                     switch (this.targetEntity)
                     {
                         case eTargetEntity.Player:
                             // Slowing only happens above 1: a speed of 1.5 becomes 0.5, but a
                             // speed of 1 stays at 1, so whole-number speeds never drop below 1.
                             if (player.BulletSpeed > 1)
                                 player.BulletSpeed -= 1f;
                             break;
                         case eTargetEntity.Army:
                             if (CollisionManager.CurrentStage.BulletSpeed > 1)
                                 CollisionManager.CurrentStage.BulletSpeed -= 1f;
                             break;
                         default:
                             break;
                     }
                     break;
            }
        }
    }
}
