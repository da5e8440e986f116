/*
 * Serializable EntityBase that adds an overridable string UniqueKey.
 */
using System;

namespace ObviNix.Core.Entities.Base
{
    [Serializable]
    public class UniqueEntityBase : EntityBase, IUniqueEntityBase
    {
        public virtual string UniqueKey { get; set; }
    }
}
