/*
 * Builds power-up entities: GetFactory maps an ePowerUp value to one of five concrete factories,
 * and each CreatePowerUp returns a new PowerUp carrying a Power implementator, an on-screen
 * message and a fixed size. Paired values such as Player_Speed and Player_Slow share one factory
 * class, which keeps the chosen value in TPowerUp and passes it to the implementator and the
 * message. Both CreatePowerUp overloads of each factory build the same entity, and neither sets
 * Texture or Position.
 */
using System;
using CthulhuDomain.Services;
using System.ComponentModel;

namespace CthulhuDomain.GameEntities
{
    public abstract class PowerUpFactory
    {
        /// <summary>
        /// Enum that specifies available power-up's. None is initial factory state. 
        /// Note: Update IteratorPowerUp after change on PowerUps
        /// </summary>
        public enum ePowerUp
        {
            None,
            Player_Speed,
            Player_Slow,
            Life,
            Army_Speed,
            Army_Slow,
            Player_Bullet_Speed,
            Player_Bullet_Slow,
            Army_Bullet_Speed,
            Army_Bullet_Slow
        };

        /// <summary>
        /// Set by the constructors of the paired factories; LifePowerUpFactory never sets it, so
        /// there it stays None, the enum's default.
        /// </summary>
        protected ePowerUp TPowerUp;

        public abstract DomainEntity CreatePowerUp();

        public abstract DomainEntity CreatePowerUp(IContentManager manager);

        /// <summary>
        /// Returns a new factory on every call; None or a number outside the enum throws
        /// InvalidEnumArgumentException.
        /// </summary>
        public static PowerUpFactory GetFactory(ePowerUp type)
        {
            switch (type)
            {
                case ePowerUp.Life: return new LifePowerUpFactory();
                case ePowerUp.Player_Speed:
                case ePowerUp.Player_Slow:
                    return new PlayerSpeedChangeFactory(type);
                case ePowerUp.Army_Speed:
                case ePowerUp.Army_Slow:
                    return new ArmySpeedChangeFactory(type);
                case ePowerUp.Player_Bullet_Speed:
                case ePowerUp.Player_Bullet_Slow:
                    return new PlayerBulletSpeedChangeFactory(type);
                case ePowerUp.Army_Bullet_Speed:
                case ePowerUp.Army_Bullet_Slow:
                    return new ArmyBulletSpeedChangeFactory(type);
                default:
                    throw new InvalidEnumArgumentException();
            }
        }
    }// # Class

    // SUB FACTORYS

    internal class ArmyBulletSpeedChangeFactory : PowerUpFactory
    {
        public ArmyBulletSpeedChangeFactory(ePowerUp type)
        {
            TPowerUp = type;
        }

        public override DomainEntity CreatePowerUp()
        {
            // Army_Bullet_Speed yields "Army gain bullets speed!" and any other stored value,
            // normally Army_Bullet_Slow, yields the "loose" text; the entity is 22 wide and 28
            // high.
            PowerUp powerUp = new PowerUp()
            {
                Power = new BulletSpeedImplementator(PowerImplementator.eTargetEntity.Army, TPowerUp)
                {
                    TextMessage = String.Format("Army {0} bullets speed!",TPowerUp == ePowerUp.Army_Bullet_Speed ? "gain" : "loose")
                }
                ,Height = 28
                ,Width = 22
            };

            return powerUp;
        }

        public override DomainEntity CreatePowerUp(IContentManager manager)
        {
            // Produces the same Power, message and 22 by 28 size as the overload above.
            PowerUp powerUp = new PowerUp()
            {
                Power = new BulletSpeedImplementator(PowerImplementator.eTargetEntity.Army, TPowerUp)
                {
                    TextMessage = String.Format("Army {0} bullets speed!", TPowerUp == ePowerUp.Army_Bullet_Speed ? "gain" : "loose")
                },
                Height = 28,
                Width = 22
            };

            return powerUp;
        }
    }

    internal class PlayerBulletSpeedChangeFactory : PowerUpFactory
    {
        public PlayerBulletSpeedChangeFactory(ePowerUp type)
        {
            TPowerUp = type;
        }

        public override DomainEntity CreatePowerUp()
        {
            // Same shape as the army bullet factory but aimed at the Player; Player_Bullet_Speed
            // selects "gain", anything else "loose".
            PowerUp powerUp = new PowerUp()
            {
                Power = new BulletSpeedImplementator(PowerImplementator.eTargetEntity.Player, TPowerUp)
                {
                    TextMessage = String.Format("Player {0} bullets speed!", TPowerUp == ePowerUp.Player_Bullet_Speed ? "gain" : "loose")
                },
                Height = 28,
                Width = 22,
            };

            return powerUp;
        }

        public override DomainEntity CreatePowerUp(IContentManager manager)
        {
            // Matches the parameterless overload field for field.
            PowerUp powerUp = new PowerUp()
            {
                Power = new BulletSpeedImplementator(PowerImplementator.eTargetEntity.Player, TPowerUp)
                {
                    TextMessage = String.Format("Player {0} bullets speed!", TPowerUp == ePowerUp.Player_Bullet_Speed ? "gain" : "loose")
                },
                Height = 28,
                Width = 22,
            };

            return powerUp;
        }
    }

    internal class ArmySpeedChangeFactory : PowerUpFactory
    {
        public ArmySpeedChangeFactory(ePowerUp type)
        {
            TPowerUp = type;
        }

        public override DomainEntity CreatePowerUp()
        {
            // Speed changes use EntitySpeedImplementator and a 23 by 27 entity; Army_Speed gives
            // "Invaders gain speed!", Army_Slow "Invaders loose speed!".
            PowerUp powerUp = new PowerUp()
            {
                Power = new EntitySpeedImplementator(PowerImplementator.eTargetEntity.Army, TPowerUp) 
                { 
                    TextMessage = String.Format("Invaders {0} speed!", TPowerUp == ePowerUp.Army_Speed ? "gain" : "loose")
                }
                ,Height = 27
                ,Width = 23
            };

            return powerUp;
        }

        public override DomainEntity CreatePowerUp(IContentManager manager)
        {
            // Matches the parameterless overload field for field.
            PowerUp powerUp = new PowerUp()
            {
                Power = new EntitySpeedImplementator(PowerImplementator.eTargetEntity.Army, TPowerUp)
                {
                    TextMessage = String.Format("Invaders {0} speed!", TPowerUp == ePowerUp.Army_Speed ? "gain" : "loose")
                },
                Height = 27,
                Width = 23
            };

            return powerUp;
        }
    }

    internal class PlayerSpeedChangeFactory : PowerUpFactory
    {
        public PlayerSpeedChangeFactory(ePowerUp type)
        {
            TPowerUp = type;
        }

        public override DomainEntity CreatePowerUp()
        {
            // Targets the Player with the same implementator and size as the army speed factory;
            // Player_Speed selects "gain", Player_Slow "loose".
            PowerUp powerUp = new PowerUp()
            {
                Power = new EntitySpeedImplementator(PowerImplementator.eTargetEntity.Player, TPowerUp)
                {
                    TextMessage = String.Format("Player {0} speed!", TPowerUp == ePowerUp.Player_Speed ? "gain" : "loose")
                }
                ,Height = 27
                ,Width = 23
            };

            return powerUp;
        }

        public override DomainEntity CreatePowerUp(IContentManager manager)
        {
            PowerUp powerUp = new PowerUp()
            {
                Power = new EntitySpeedImplementator(PowerImplementator.eTargetEntity.Player, TPowerUp)
                {
                    TextMessage = String.Format("Player {0} speed!", TPowerUp == ePowerUp.Player_Speed ? "gain" : "loose")
                },
                Height = 27,
                Width = 23
            };

            return powerUp;
        }
    }

    internal class LifePowerUpFactory : PowerUpFactory
    {
        /// <summary>
        /// Shared by both overloads, since the life power-up has one variant and no TPowerUp-based
        /// wording.
        /// </summary>
        private const string textMessage = "Player gain new Life!";
        public override DomainEntity CreatePowerUp()
        {
            // The life power-up is 23 wide and 26 high, and its implementator takes no target or
            // type.
            PowerUp powerUp = new PowerUp() { 
                 Power = new PlayerLifeImplementator(){TextMessage = textMessage}
                ,Height = 26
                ,Width = 23
            };

            return powerUp;
        }

        public override DomainEntity CreatePowerUp(IContentManager manager)
        {
            PowerUp powerUp = new PowerUp()
            {
                Power = new PlayerLifeImplementator() { TextMessage = textMessage }
                ,Height = 26
                ,Width = 23
            };

            return powerUp;
        }
    }


}
