namespace ObviNix.Core.Cross
{
    /// <summary>
    /// Article state ids 1 to 4. They are plain int constants, not an enum, so any int compiles
    /// where a state is expected.
    /// </summary>
    public static class EstadosArticulos
    {
        /// <summary>
        /// El artículo está habilitado para operar
        /// </summary>
        public const int HABILITADO = 1;

        /// <summary>
        /// El artículo está inhabilitado para operar
        /// </summary>
        public const int INHABILITADO = 2;

        /// <summary>
        /// El artículo fue notificado - Fue deshabilitado para estar disponible en el universo de operaciones de un usuario
        /// </summary>
        public const int NOTIFICADO = 3;

        /// <summary>
        /// El articulo fue removido al ser eliminado
        /// </summary>
        public const int ELIMINADO = 4;
    }
}
