using NHibernate;
using System.Data;

namespace ObviNix.Core.Common
{
    /// <summary>
    /// Owns the NHibernate session lifecycle: BindSession before use, CloseSession when the unit of
    /// work ends.
    /// </summary>
    public interface IORMManager
    {
        /// <summary>
        /// Auxiliar en las Dao's, si la llamada se realiza desde ella, se accede a la Instancia de sesion directamente, en caso de no existir se obtiene a través de la variable (Session)
        /// </summary>
        ISession Session { get; }

        /// <summary>
        /// Permite la obtención de instancias de conexión de la BD, pasandole como parámetro la instancia junto con la DB configurada.
        /// </summary>
        T GetConnection<T>() where T : IDbConnection;

        /// <summary>
        /// Must run before Session is used so a session exists for the current context.
        /// </summary>
        void BindSession();

        bool IsWebContext { get; }

        /// <summary>
        /// Pairs with BindSession; leaving it uncalled keeps the session and its connection open.
        /// </summary>
        void CloseSession();
    }
}
