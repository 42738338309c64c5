/*
 * Flag values for game-state outcomes; they are powers of two, so they combine.
 */
using System;


namespace CthulhuDomain.Services
{
    [Flags]
    public enum eStateManagerResult
    {
        None,
        Continue=1,
        GameOver=2,
        NewLevel=4,
        PowerUp=8,
        Exit=16
    }
}
