namespace CthulhuDomain
{
    /// <summary>
    /// A loaded texture or font handed to the domain code; only the adapters know what it holds.
    /// </summary>
    public interface IGraphicResource
    {
    }
}
