namespace SYDENO.Service.Dalc.Tordelia
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using ObviNix.Core.Common;
    using ObviNix.Core.Entities.Base;
    using ObviNix.Core.Service.Dalc;

    /// <summary>
    /// Clase base de operaciones de acceso a datos
    /// </summary>
    /// <typeparam name="T">Entidad base de operaciones</typeparam>
    public abstract class TordeliaBaseDALC<T> : DalcBase<T> 
        where T : class, IEntityBase, new()
    {
        /// <summary>
        /// Obtiene por criterios
        /// </summary>
        /// <param name="criteria">Filtro EDM (Expresión LINQ to EF)</param>
        /// <returns>Listado de elementos</returns>
        public override List<T> GetByCriteria(Expression<Func<T, bool>> criteria)
        {
            // All subclasses share the single ORMAccesorContainer instance for every query.
            return ORMAccesorContainer.Instance.GetByCriteria<T>(criteria);
        }

        /// <summary>
        /// Obtiene por criterios, con paginado
        /// </summary>
        /// <param name="criteria">Filtro EDM (Expresión LINQ to EF)</param>
        /// <param name="count">Cuantos elementos traer</param>
        /// <param name="offset">Desde que elemento empezar</param>
        /// <returns>Listado de elementos</returns>
        public override List<T> GetByCriteria(Expression<Func<T, bool>> criteria, int count, int offset)
        {
            // Count and offset are passed on unchanged and are not checked here. Any limits on
            // negative or zero values come from the accessor.
            return ORMAccesorContainer.Instance.GetByCriteria<T>(criteria, count, offset);
        }

        /// <summary>
        /// Obtiene todos los elementos sin paginar
        /// </summary>
        /// <returns>Listado de elementos</returns>
        public override List<T> GetAll()
        {
            // This loads the whole table with no paging, so large tables come back in full.
            return ORMAccesorContainer.Instance.GetAll<T>();
        }

        /// <summary>
        /// Elimina un registro por ID
        /// </summary>
        /// <param name="entityID">ID del elemento a eliminar</param>
        /// <returns>Cuantos elementos fueron afectados</returns>
        public override long Remove(long entityID)
        {
            // The entity is loaded first so that an unknown id returns 0 without ever reaching
            // Delete.
            T entity = GetByID(entityID);
            if (entity != null)
            {
                ORMAccesorContainer.Instance.Delete<T>(entity);
                // Always 1 for a found entity. It is not a row count reported by the accessor.
                return 1;
            }
            return 0;
        }
    }
}
