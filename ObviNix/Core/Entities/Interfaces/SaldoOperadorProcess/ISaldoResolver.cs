/*
 * Resolves a Saldo response from an IServidorOperador and exposes a read-only
 * HasPostResolveActions flag.
 */
namespace ObviNix.Core.Entities.Interfaces.SaldoOperadorProcess
{
    public interface ISaldoResolver
    {
        IResolveSaldoResponse Resolve(IServidorOperador cfg);
        bool HasPostResolveActions { get; }
    }
}
