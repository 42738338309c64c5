/*
 * Exposes elapsed game time as a read-only TimeSpan.
 */
using System;

namespace CthulhuDomain.Services
{
    public interface IGameTime
    {
        TimeSpan ElapsedGameTime { get; }
    }

}
