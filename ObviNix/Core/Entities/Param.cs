/*
 * Named parameter entity holding a text value, an optional description, a category link and a
 * mobile flag. Name is limited to 10 characters, and Value and Description to 250.
 */
using ObviNix.Common.Resources;
using ObviNix.Core.Entities.Base;
using System.ComponentModel.DataAnnotations;
namespace ObviNix.Core.Entities
{
    public class Param : EntityBase
    {
        /// <summary>
        /// An 11-character name fails StringLength and is reported with the
        /// LongitudMaximaRestringida resource message.
        /// </summary>
        [Display(Name = "Nombre")]
        [Required(ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("CampoRequerido"))]
        [StringLength(10, ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("LongitudMaximaRestringida"))]
        public virtual string Name { get; set; }

        [Display(Name = "Descripción")]
        [StringLength(250, ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("LongitudMaximaRestringida"))]
        public virtual string Description { get; set; }

        [Display(Name = "Valor")]
        [Required(ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("CampoRequerido"))]
        [StringLength(250, ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("LongitudMaximaRestringida"))]
        public virtual string Value { get; set; }

        /// <summary>
        /// Has no attributes, so IsValid does not check the category.
        /// </summary>
        public virtual ParamCategory Category { get; set; }

        public virtual bool UseMobile { get; set; }
    }
}
