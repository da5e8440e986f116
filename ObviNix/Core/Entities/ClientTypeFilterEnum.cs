namespace ObviNix.Core.Entities
{
    public enum ClientTypeFilterEnum
    {
        Todos = 0,
        Cliente = 1,
        Descendientes = 2,
        Hijos = 3
    }
}
