namespace ElraFen.Revit.ExcelReader.Utils
{
    /// <summary>
    /// A single read-only argument value.
    /// </summary>
    public interface IArgument<T>
    {
        T Value { get; }
    }
}
