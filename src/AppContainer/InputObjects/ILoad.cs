namespace AppContainer.InputObjects
{
    /// <summary>
    /// A load description as an ILoadBuilder hands it out.
    /// </summary>
    interface ILoad {
    }
}
