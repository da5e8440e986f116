/*
 * Lists three filter scopes numbered from 1, so the default value 0 matches none of them; each has
 * a Spanish display label.
 */
using ObviNix.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace ObviNix.Core.Entities
{
    public enum AccountFilterTypeEnum
    {
        [Display(Name = "De Cuenta")]
        ByAccount = 1,
        [Display(Name = "De Hijos")]
        ByChildren = 2,
        [Display(Name = "De Descendientes")]
        ByDescendants = 3
    }
}
