/*
 * Named data fields keyed by string, filled from one string by LoadData.
 */
using System.Collections.Generic;

namespace ObviNix.Common.Fields
{
    public interface IAdditionalDataGeneric
    {
        Dictionary<string, IDataField> Fields { get; }
        void LoadData(string data);
    }
}
