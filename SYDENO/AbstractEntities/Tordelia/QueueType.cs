namespace SYDENO.AbstractEntities.Tordelia
{
    /// <summary>
    /// Tipo de operacion encolada; los valores coinciden con TordeliaQueueType.
    /// </summary>
    public enum QueueType
    {
        Charge = 1,
        Annulement = 2
    }
}
