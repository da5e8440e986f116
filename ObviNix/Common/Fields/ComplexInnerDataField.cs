/*
 * Maps a slice of a parent record onto a property whose type is itself a fixed-width record, so
 * records can nest.
 */
using System;
using System.Linq.Expressions;

namespace ObviNix.Common.Fields
{
    public class ComplexInnerDataField<TClass, TPropType> : InnerDataField<TClass, TPropType>
         where TClass : AdditionalDataGeneric<TClass>
         where TPropType : IAdditionalDataGeneric, new()
    {
        public ComplexInnerDataField(TClass target,
         Expression<Func<TClass, TPropType>> dataProp,
         int? length = null,
         FieldDataAlignEnum align = FieldDataAlignEnum.Left,
         bool shouldCutIfLengthExceeds = true,
         char filler = ' ',
         string format = null,
         bool shouldBeFillerStringIfNull = false,
         Action beforeLoadDataAction = null,
         Action afterLoadDataAction = null,
         Action beforeToStringAction = null,
         Action afterToStringAction = null)
            : base(target,
            dataProp,
            length,
            align,
            shouldCutIfLengthExceeds,
            filler,
            format,
            shouldBeFillerStringIfNull,
            beforeLoadDataAction,
            afterLoadDataAction,
            beforeToStringAction,
            afterToStringAction
            )
        {

        }

        /// <summary>
        /// The slice goes whole to the nested record's LoadData, without the base class's filler
        /// trimming and type parsing, so the nested type does its own length check and field split.
        /// When the parent is written, the nested object's ToString supplies the text.
        /// </summary>
        public override void SetStringValue(string stringData)
        {
            TPropType innerAdditionalData = new TPropType();

            innerAdditionalData.LoadData(stringData);

            this.SetValue(innerAdditionalData);
        }
    }
}
