namespace ElraFen.Common.ValueProviders.Interfaces
{
    /// <summary>
    /// Интерфейс для получения значений
    /// </summary>
    /// <typeparam name="T">Тип элемента</typeparam>
    /// <typeparam name="TValue">Тип получаемого значения</typeparam>
    public interface IValueProvider<T, TValue>
    {
        /// <summary>
        /// Returns the value read from a single item; each implementation decides how a missing
        /// value is represented.
        /// </summary>
        TValue Provide(T item);
    }

    ///<inheritdoc cref="IValueProvider{T,TValue}"/>
    /// <typeparam name="Y">Тип элемента</typeparam>
    public interface IValueProvider<T, Y, TValue>
    {
        /// <summary>
        /// Returns a value that depends on both items together.
        /// </summary>
        TValue Provide(T tItem, Y yItem);
    }
}
