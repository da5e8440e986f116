/*
 * Entity for one string key/value pair with a timestamp.
 */
using System;
using System.Data.OleDb;
using ObviNix.Core.Entities.Base;

namespace SYDENO.Entities.Tordelia
{
    public class Param : EntityBase
    {
        public Param()
            : base("Tanimlar")
        {
        }

        public virtual string Key { get; set; }
        public virtual string Value { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so it stays DateTime.MinValue until set.
        /// </summary>
        public virtual DateTime TimeStamp { get; set; }
    }
}
