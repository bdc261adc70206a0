namespace ElraFen.Common.ValueProviders.Interfaces
{
    /// <summary>
    /// Supplies a value that needs no input item.
    /// </summary>
    public interface IProvider<T>
    {
        T Provide();
    }
}
