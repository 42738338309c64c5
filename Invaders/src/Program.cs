/*
 * Entry point that creates the game, runs its loop, then disposes it.
 */
namespace Invaders
{
    static class Program
    {
        static void Main(string[] args)
        {
            // The using block disposes the game once Run returns after Exit.
            using (CthulhuInvaders game = new CthulhuInvaders())
            {
                game.Run();
            }
        }
    }
}
