/*
 * Records one execution given Tarea, Estado and Resultado as long values.
 */
namespace ObviNix.Core.Entities.Interfaces
{
    public interface IEjecucionTareaProgramada
    {
         void InsertarEjecucion(long Tarea,long Estado, long Resultado); 
    }
}
