/*
 * Category for Param entries, with a required name of up to 10 characters and a required
 * description of up to 250.
 */
using ObviNix.Common.Resources;
using ObviNix.Core.Entities.Base;
using System.ComponentModel.DataAnnotations;
namespace ObviNix.Core.Entities
{
    public class ParamCategory : EntityBase
    {
        [Display(Name = "Nombre")]
        [Required(ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("CampoRequerido"))]
        [StringLength(10, ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("LongitudMaximaRestringida"))]
        public virtual string Name { get; set; }

        /// <summary>
        /// Spelled Descripcion here, unlike the Description property of Param and Module, so any
        /// code matching by property name must use this spelling.
        /// </summary>
        [Display(Name = "Descripción")]
        [Required(ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("CampoRequerido"))]
        [StringLength(250, ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("LongitudMaximaRestringida"))]
        public virtual string Descripcion { get; set; }
    }
}
