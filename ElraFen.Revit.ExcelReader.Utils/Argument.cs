namespace ElraFen.Revit.ExcelReader.Utils
{
    /// <summary>
    /// Represents a single argument of type T that implements IArgument<T>.
    /// </summary>
    /// <typeparam name="T">The type of the argument value.</typeparam>
    internal class Argument<T> : IArgument<T>
    {
        /// <summary>
        /// Set only in the constructor and never changed afterwards.
        /// </summary>
        private T _value;

        /// <summary>
        /// Initializes a new instance of the Argument class with the specified value.
        /// </summary>
        /// <param name="value">The value of the argument.</param>
        public Argument(T value)
        {
            _value = value;
        }

        /// <summary>
        /// Explicit implementation, so Value can be read only through an IArgument&lt;T&gt;
        /// reference, not through Argument&lt;T&gt; itself.
        /// </summary>
        T IArgument<T>.Value => _value;
    }
}
