namespace AppContainer.OutputObjects
{
    /// <summary>
    /// Error entry that exposes only an id; nothing ever sets it.
    /// </summary>
    internal class Error
    {
        public string Id { get; }
    }
}
