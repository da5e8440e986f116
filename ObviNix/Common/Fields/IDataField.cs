/*
 * A field converted to and from text. It has an optional Length, a filler-if-null flag, and
 * settable hooks that run around loading and ToString.
 */
using System;

namespace ObviNix.Common.Fields
{
    public interface IDataField
    {
        int? Length { get; set; }
        bool ShouldBeFillerStringIfNull { get; set; }
        void SetStringValue(string stringData);
        string ToString();
        Type GetPropertyDataType();
        object GetObjectValue();

        Action BeforeLoadDataAction { get; set; }
        Action AfterLoadDataAction { get; set; }
        Action BeforeToStringAction { get; set; }
        Action AfterToStringAction { get; set; }
    }
}
