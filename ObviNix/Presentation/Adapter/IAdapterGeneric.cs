namespace ObviNix.Presentation.Adapter
{
    /// <summary>
    /// Lets callers hold any generic adapter without knowing its view model.
    /// </summary>
    public interface IAdapterGeneric
    {
    }
}
