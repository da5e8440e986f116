namespace ObviNix.Core.Entities.Interfaces.SaldoOperadorProcess
{
    /// <summary>
    /// The operator's server settings a balance resolver works against.
    /// </summary>
    public interface IServidorOperador
    {
    }
}
