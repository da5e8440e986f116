/*
 * Serializable module entity with name, caption, action, icon, description, type, order and flags.
 * Modules form a tree through Parent and Children. The attributes are the standard DataAnnotations
 * ones, which EntityBase.IsValid checks one by one; their messages come from the
 * BusinessValidationMessages resources.
 */
using ObviNix.Common.Resources;
using ObviNix.Core.Entities.Base;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
namespace ObviNix.Core.Entities
{
    [System.Serializable]
    public class Module : EntityBase
    {
        /// <summary>
        /// EntityBase.IsValid formats messages with the property name, not this Display name.
        /// Required rejects null, empty and whitespace-only text, while StringLength allows null
        /// and up to 250 characters.
        /// </summary>
        [Display(Name = "Nombre")]
        [Required(ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("CampoRequerido"))]
        [StringLength(250, ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("LongitudMaximaRestringida"))]
        public virtual string Name { get; set; }

        /// <summary>
        /// Carries no Display name, so it is labelled Caption wherever Display is read.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("CampoRequerido"))]
        [StringLength(250, ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("LongitudMaximaRestringida"))]
        public virtual string Caption { get; set; }

        [Display(Name = "Acción")]
        [Required(ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("CampoRequerido"))]
        [StringLength(250, ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("LongitudMaximaRestringida"))]
        public virtual string Action { get; set; }

        /// <summary>
        /// Optional, since only a length limit applies.
        /// </summary>
        [Display(Name = "Ícono")]
        [StringLength(250, ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("LongitudMaximaRestringida"))]
        public virtual string Icon { get; set; }

        [Display(Name = "Descripción")]
        [Required(ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("CampoRequerido"))]
        [StringLength(250, ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("LongitudMaximaRestringida"))]
        public virtual string Description { get; set; }

        /// <summary>
        /// Inclusive range, so 0 to 3 pass and 4 fails; the default of 0 passes.
        /// </summary>
        [Display(Name = "Tipo")]
        [Range(0, 3, ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("RangoRestringido"))]
        public virtual int Type { get; set; }

        [Display(Name = "Habilitado")]
        public virtual bool Enabled { get; set; }

        /// <summary>
        /// Required never fails on an int, because the value is never null; only Range restricts
        /// it, from 0 to 1000.
        /// </summary>
        [Display(Name = "Orden")]
        [Required(ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("CampoRequerido"))]
        [Range(0, 1000, ErrorMessageResourceType = typeof(BusinessValidationMessages), ErrorMessageResourceName = ("RangoRestringido"))]
        public virtual int Order { get; set; }

        [Display(Name = "Módulo Padre")]
        public virtual Module Parent { get; set; }

        [Display(Name = "No Reprocesa")]
        public virtual bool NoReprocesa { get; set; }

        /// <summary>
        /// XmlIgnore drops Children from XML output, so a serialized module carries its Parent but
        /// not its Children.
        /// </summary>
        [XmlIgnore]
        public virtual IList<Module> Children { get; set; }
    }

}
