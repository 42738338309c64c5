/*
 * Wraps XNA GameTime behind IGameTime, exposing only the game time elapsed since the last update.
 */
using System;
using Microsoft.Xna.Framework;

namespace CthulhuDomain.Services
{
    public class GameTimeAdapter : IGameTime
    {
        GameTime Adaptee { get; set; }

        public TimeSpan ElapsedGameTime
        {
            get { return Adaptee.ElapsedGameTime; }
        }

        public GameTimeAdapter(GameTime gameTime)
        {
            this.Adaptee = gameTime;
        }
    }
}
