/*
 * Base for fixed-width text records whose fields map onto properties of the derived class TClass.
 * A derived class registers its fields in ConfigureDataProperties by calling BuildField or
 * BuildComplexField, and each field carries its width, alignment and filler. ToString joins the
 * rendered fields, optionally led by a zero-padded count of their characters. LoadData reads such
 * a string back, cutting it into slices by field width and handing each slice to its field in the
 * order the Fields dictionary enumerates them.
 */
using ObviNix.Common.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ObviNix.Common.Fields
{
    /// <summary>
    /// The constraint lets fields built here take this instance as a TClass, so their property
    /// lambdas can read and write the derived class directly.
    /// </summary>
    public abstract class AdditionalDataGeneric<TClass> : IAdditionalDataGeneric
         where TClass : AdditionalDataGeneric<TClass>
    {        
        #region Attributes

        private Dictionary<string, IDataField> fields;

        private bool useFieldLength;

        #endregion

        #region Properties

        protected abstract void ConfigureDataProperties();

        protected string StringDataString { get; set; }

        [NotToJson]
        public Dictionary<string, IDataField> Fields
        {
            get
            {
                if (fields == null)
                {
                    fields = new Dictionary<string, IDataField>();
                }

                return fields;
            }
        }

        public bool UseFieldLength
        {
            get { return useFieldLength; }
        }

        public virtual bool ShouldCheckDataLength
        {
            get { return true; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// ConfigureDataProperties runs from the base constructor, before the derived constructor
        /// body, so field setup there can rely only on state that already exists at that point,
        /// such as field initializers.
        /// </summary>
        public AdditionalDataGeneric(bool useFieldLength = true)
        {
            this.useFieldLength = useFieldLength;
            this.ConfigureDataProperties();
        }

        /// <summary>
        /// Constructor que hace un LoadData(string data) a partir del string pasado como parametro
        /// </summary>
        /// <param name="data"></param>
        public AdditionalDataGeneric(string data, bool useFieldLength = true)
            : this(useFieldLength)
        {
            this.LoadData(data);
        }

        #endregion

        #region Private/Protected methods

        /// <summary>
        /// Dictionary.Add throws ArgumentException when fieldName is already registered, so each
        /// field name must be unique.
        /// </summary>
        protected void AddField(string fieldName, IDataField field)
        {
            this.Fields.Add(fieldName, field);
        }

        protected IDataField CreateField(
           Expression<Func<TClass, object>> dataProp,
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
        {
            // Value-type properties reach this lambda wrapped in a conversion to object;
            // InnerDataField unwraps that conversion to find the property it reads and writes.
            return new InnerDataField<TClass, object>(
                this as TClass, dataProp, length, align,
                shouldCutIfLengthExceeds, filler, format,
                shouldBeFillerStringIfNull,
                beforeLoadDataAction,
                afterLoadDataAction,
                beforeToStringAction,
                afterToStringAction);
        }

        protected virtual void BuildField(
            string fieldName,
           Expression<Func<TClass, object>> dataProp,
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
        {
            IDataField field = this.CreateField(dataProp, length, align,
                           shouldCutIfLengthExceeds, filler, format, shouldBeFillerStringIfNull,
                           beforeLoadDataAction,
                           afterLoadDataAction,
                           beforeToStringAction,
                           afterToStringAction);

            this.AddField(fieldName, field);
        }


        protected void BuildComplexField<TPropType>(
           string fieldName,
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
           where TPropType : IAdditionalDataGeneric, new()
        {
            // The nested type must be another record with a parameterless constructor, because its
            // field builds a fresh instance on each load.
            ComplexInnerDataField<TClass, TPropType> field = new ComplexInnerDataField<TClass, TPropType>(
              this as TClass,
              dataProp, length, align, shouldCutIfLengthExceeds,
              filler, format, shouldBeFillerStringIfNull,
              beforeLoadDataAction,
              afterLoadDataAction,
              beforeToStringAction,
              afterToStringAction);

            this.AddField(fieldName, field);
        }

        #endregion

        #region Abstract methods

        public virtual void LoadData(string data)
        {
            this.StringDataString = data;

            int dataLength;

            // With a length prefix, the expected size is the current rendering of this record,
            // prefix included. Without one, it is the sum of declared widths, and Length.Value
            // throws InvalidOperationException for any field that has no Length.
            if (this.UseFieldLength)
            {
                dataLength = this.ToString().Length;
            }
            else
            {
                dataLength = this.Fields.Values.Sum(e => e.Length.Value);
            }

            // Null data always throws. A derived class can override ShouldCheckDataLength to skip
            // the size check, in which case Substring below throws ArgumentOutOfRangeException if
            // the data runs short.
            if (data == null || (ShouldCheckDataLength && data.Length != dataLength))
            {
                throw new Exception("Campo AdditionalData invalido");
            }

            int fieldSegmentIndex = 0;

            if (this.UseFieldLength)
            {
                // Skips the length prefix: a 45-character body renders as "45" followed by the
                // body, 47 characters in all, so reading starts at index 2.
                fieldSegmentIndex = dataLength - this.GetPureField().Length;
            }

            for (int position = 0; position < this.Fields.Keys.Count; position++)
            {
                string fieldName = this.Fields.Keys.ElementAt(position);

                IDataField field = this.Fields[fieldName];

                // Each field's before and after hooks run around the parsing of its own slice, in
                // field order.
                if (field.BeforeLoadDataAction != null)
                {
                    field.BeforeLoadDataAction.Invoke();
                }

                int fieldLength = this.Fields[fieldName].Length.Value;

                string fieldData = data.Substring(fieldSegmentIndex, fieldLength);

                this.Fields[fieldName].SetStringValue(fieldData);

                if (field.AfterLoadDataAction != null)
                {
                    field.AfterLoadDataAction.Invoke();
                }

                fieldSegmentIndex += fieldLength;
            }
        }

        protected List<KeyValuePair<string, IDataField>> GetFields(Func<KeyValuePair<string, IDataField>, bool> expression)
        {
            return this.Fields.Where(expression).ToList();
        }

        protected string GetPureField()
        {
            // string.Join calls each field's ToString, so this is the body without the length
            // prefix, and a field that renders null adds nothing.
            return string.Join(string.Empty, this.Fields.Values);
        }

        private string GetFieldLengthFormat(string pureFieldStr)
        {
            // Builds a zero-pad format as wide as the digit count of the body's length: 45 gives
            // "{0:00}" and 120 gives "{0:000}", so the prefix width grows with the body.
            return "{0:" + new string('0', pureFieldStr.Length.ToString().Length) + "}";
        }

        public override string ToString()
        {
            string pureField = GetPureField();

            if (this.UseFieldLength)
            {
                /// Cantidad de caracteres asociada al campo AdditionalData.
                /// Incluyo este numero al comienzo del campo AdditionalData
                pureField = string.Format(GetFieldLengthFormat(pureField) + "{1}", pureField.Length, pureField);
            }

            return pureField;
        }

        #endregion

    }
}
