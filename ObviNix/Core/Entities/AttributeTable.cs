using System;

namespace ObviNix.Core.Entities
{
    /// <summary>
    /// Atributos para indicar el titulo y el orden de las propiedades en tablas.
    /// </summary>
    public class ColumnDataTable : System.Attribute
    {
        /// <summary>
        /// Titulo is the column header text; Orden sets the column position; Visible controls
        /// whether the column is shown.
        /// </summary>
        public string Titulo { get; set; }
        public int Orden { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>
    /// Atributos para indicar el titulo y el orden de los controles de busqueda.
    /// </summary>
    public class ControlBusquedaAttribute : System.Attribute
    {
        /// <summary>
        /// Titulo labels the search control and Orden sets its place among the other controls.
        /// </summary>
        public string Titulo { get; set; }
        public int Orden { get; set; }
    }
}
