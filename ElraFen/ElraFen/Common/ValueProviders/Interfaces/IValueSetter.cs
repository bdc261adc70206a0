namespace ElraFen.Common.ValueProviders.Interfaces
{
    /// <summary>
    /// Интерфейс для установки значений
    /// </summary>
    /// <typeparam name="T">Тип элемента</typeparam>
    /// <typeparam name="TValue">Тип получаемого значения</typeparam>
    public interface IValueSetter<T, TValue>
    {
        /// <summary>
        /// Returns whether the write succeeded, so callers can check without catching exceptions.
        /// </summary>
        bool SetValue(T item, TValue value);
    }
}
