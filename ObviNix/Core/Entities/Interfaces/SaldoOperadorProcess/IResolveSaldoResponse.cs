/*
 * Reports whether resolving succeeded, along with a Saldo that may be null.
 */
namespace ObviNix.Core.Entities.Interfaces.SaldoOperadorProcess
{
    public interface IResolveSaldoResponse
    {
        bool ExecuteOK { get; set; }
        decimal? Saldo { get; set; }
    }
}
