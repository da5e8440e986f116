/*
 * Result of resolving a saldo: whether execution succeeded, plus a nullable decimal Saldo.
 */
using ObviNix.Core.Entities.Interfaces.SaldoOperadorProcess;
using ObviNix.Core.Entities.Entities;
using System;

namespace ObviNix.Core.Entities.SaldoOperadorProcess
{
    public class ResolveSaldoResponse : IResolveSaldoResponse
    {
        public ResolveSaldoResponse() { }

        /// <summary>
        /// Sets both values in one call; the parameterless constructor leaves ExecuteOK false and
        /// Saldo null.
        /// </summary>
        public ResolveSaldoResponse(Boolean pExecuteOK, Decimal? pSaldo)
        {
            this.ExecuteOK = pExecuteOK;
            this.Saldo = pSaldo;
        }

        public Boolean ExecuteOK { get; set; }

        public decimal? Saldo { get; set; }
    }
}
