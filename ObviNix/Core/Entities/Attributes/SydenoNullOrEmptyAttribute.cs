using System;

namespace ObviNix.Core.Entities.Attributes
{
    /// <summary>
    /// Este atributo determina que la propiedad a la que esta vinculado es requerida
    /// puede tener un nombre persolnalizado y agrega un campo para carga de un mensaje personalizado
    /// </summary>
    public class SydenoNullOrEmptyAttribute : Attribute
    {
        public string Name { get; set; }
        public string CustomMessage { get; set; }
        public string ConditionalValidationPropertyName { get; set; }
        public bool ShouldNegateConditionalValidation { get; set; }
    }
}
