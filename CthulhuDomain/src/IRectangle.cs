/*
 * A mutable rectangle given by position X, Y and size Width, Height.
 */
namespace CthulhuDomain
{
    public interface IRectangle
    {

        int Width { get; set; }
        int Height { get; set; }
        int X { get; set; }
        int Y { get; set; }
    }
    
}
