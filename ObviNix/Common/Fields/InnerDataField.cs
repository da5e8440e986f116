using System;
using System.Linq.Expressions;

namespace ObviNix.Common.Fields
{
    /// <summary>
    /// Maps one property of Target to a fixed-width text slice, with padding, truncation and typed
    /// parsing.
    /// </summary>
    public class InnerDataField<TClass, TPropType> : IDataField
    {
        /// <summary>
        /// Longitud del campo
        /// </summary>
        public int? Length { get; set; }

        /// <summary>
        /// Alineacion del campo: Derecha/Izquierda
        /// </summary>
        public FieldDataAlignEnum Align { get; set; }

        /// <summary>
        /// Flag que indica si el campo se corta en caso de exceder el campo de longitud
        /// </summary>
        public bool ShouldCutIfExceedsLength { get; set; }

        /// <summary>
        /// Caracter de relleno del campo
        /// </summary>
        public char Filler { get; set; }

        /// <summary>
        /// Formato que se utiliza en caso de necesitarlo
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        ///  Target class de la propiedad a la que pertenece este campo
        /// </summary>
        public TClass Target { get; private set; }

        /// <summary>
        /// Propiedad de la clasa target que se mapea a este campo
        /// </summary>
        public Expression<Func<TClass, TPropType>> DataProperty { get; private set; }
                
        /// <summary>
        /// Flag que indica si el valor de este campo no pudo ser asignado correctamente
        /// </summary>
        public bool HasError { get; set; }

        /// <summary>
        /// Flag que indica en caso de ser null el valor de la propiedad asociada a este campo
        /// se tenga que evalur como valor valido para el campo en cuestion. Si es true entonces
        /// retorna un string relleno con el filler.
        /// </summary>
        public bool ShouldBeFillerStringIfNull { get; set; }

        public Action BeforeLoadDataAction { get; set; }

        public Action AfterLoadDataAction { get; set; }
        
        public Action BeforeToStringAction { get; set; }

        public Action AfterToStringAction { get; set; }

        #region Constructors

        public InnerDataField(TClass target,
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
        {
            this.Target = target;
            this.DataProperty = dataProp;

            this.Length = length;
            this.Align = align;

            this.ShouldCutIfExceedsLength = shouldCutIfLengthExceeds;
            this.Filler = filler;

            this.Format = format;
            this.ShouldBeFillerStringIfNull = shouldBeFillerStringIfNull;
            this.BeforeLoadDataAction = beforeLoadDataAction;
            this.AfterLoadDataAction = afterLoadDataAction;
            this.BeforeToStringAction = beforeToStringAction;
            this.AfterToStringAction = afterToStringAction;
        }

        #endregion

        /// <summary>
        /// Null values are ignored, so an empty or all-filler slice leaves the property's previous
        /// value unchanged.
        /// </summary>
        public void SetValue(TPropType value)
        {
            if( value != null )
            {
                var propInfo = (System.Reflection.PropertyInfo)GetPropertyMemberExpression().Member;

                if (!propInfo.Equals(value))
                {
                    propInfo.SetValue(this.Target, value, null);
                }
            }
        }

        public TPropType GetValue()
        {
            var propInfo = (System.Reflection.PropertyInfo)GetPropertyMemberExpression().Member;

            return ((TPropType)propInfo.GetValue(this.Target, null));
        }

        public object GetObjectValue()
        {
            return this.GetValue();
        }

        /// <summary>
        /// Null or empty values are returned unpadded, so such a field renders shorter than Length
        /// unless ShouldBeFillerStringIfNull is set.
        /// </summary>
        public override string ToString()
        {
            if (this.BeforeToStringAction != null)
            {
                this.BeforeToStringAction.Invoke();
            }

            //Lo obtengo como string sin padding/truncado
            string fieldStr = this.GetPureStringField();

            if (!string.IsNullOrEmpty(fieldStr))
            {
                //En caso de que el campo tenga una longitud definida para el campo realizo el padding
                if (this.Length.HasValue)
                {
                    //Si tiene que alinearse a la izquierda hago el padding a la derecha
                    if (this.Align == FieldDataAlignEnum.Left)
                    {
                        // Padding happens before truncation, so a value longer than Length is only
                        // shortened when ShouldCutIfExceedsLength is true; otherwise it overflows
                        // and shifts later fields.
                        fieldStr = fieldStr.PadRight(this.Length.Value, this.Filler);
                    }
                    else
                    {
                        fieldStr = fieldStr.PadLeft(this.Length.Value, this.Filler);
                    }

                    //En caso de que este definido que se tiene que cortar el campo en caso de exceder la longitud
                    //del campo, lo hago
                    if (this.ShouldCutIfExceedsLength)
                    {
                        fieldStr = fieldStr.Substring(0, System.Math.Min(fieldStr.Length, this.Length.Value));
                    }
                }
            }

            if (this.AfterToStringAction != null)
            {
                this.AfterToStringAction.Invoke();
            }

            return fieldStr;
        }

        public virtual void SetStringValue(string stringData)
        {
            var parsedStringData = this.Parse(stringData);

            // A null parse leaves the value as it is; unboxing it to a value type would throw.
            if (parsedStringData != null)
            {
                this.SetValue((TPropType)parsedStringData);
            }
        }

        #region PrivateMethods

        /// <summary>
        /// Returns null for an empty or all-filler slice; failed parses set HasError and yield the
        /// type's default, such as 0 or DateTime.MinValue.
        /// </summary>
        private object Parse(string stringData)
        {
            stringData = this.CleanStringData(stringData);

            object parsedValue;

            if (!string.IsNullOrEmpty(stringData))
            {
                var propDataType = this.GetPropertyDataType();

                if (propDataType == typeof(DateTime) || propDataType == typeof(DateTime?))
                {
                    DateTime asignedDateVal;

                    if (!string.IsNullOrEmpty(this.Format))
                    {
                        this.HasError = !DateTime.TryParseExact(stringData, this.Format,
                            System.Globalization.CultureInfo.InvariantCulture,
                            System.Globalization.DateTimeStyles.None, out asignedDateVal);
                    }
                    else
                    {
                        // Without Format the date is parsed with the current culture, so results
                        // depend on the machine's settings.
                        this.HasError = !DateTime.TryParse(stringData, out asignedDateVal);
                    }

                    parsedValue = asignedDateVal;
                }
                else if (propDataType == typeof(long) || propDataType == typeof(long?))
                {
                    long asignedLongVal;

                    this.HasError = !long.TryParse(stringData, out asignedLongVal);

                    parsedValue = asignedLongVal;
                }
                else if (propDataType == typeof(int) || propDataType == typeof(int?))
                {
                    int asignedIntVal;

                    this.HasError = !int.TryParse(stringData, out asignedIntVal);

                    parsedValue = asignedIntVal;
                }
                else if (propDataType == typeof(double) || propDataType == typeof(double?))
                {
                    double asignedDoubleVal;

                    // Numeric parses here use the current culture, so decimal separators depend on
                    // the machine's settings.
                    this.HasError = !double.TryParse(stringData, out asignedDoubleVal);

                    parsedValue = asignedDoubleVal;
                }
                else if (propDataType == typeof(decimal) || propDataType == typeof(decimal?))
                {
                    decimal asignedDecimalVal;

                    this.HasError = !decimal.TryParse(stringData, out asignedDecimalVal);

                    parsedValue = asignedDecimalVal;
                }
                else if (propDataType == typeof(bool) || propDataType == typeof(bool?))
                {
                    bool asignedBoolean;

                    this.HasError = !bool.TryParse(stringData, out asignedBoolean);

                    parsedValue = asignedBoolean;
                }
                else
                {
                    /// De no encontrar el datatype de la propiedad asigno el valor directamente
                    parsedValue = stringData;
                }
            }
            else
            {
                parsedValue = null;
            }

            return parsedValue;
        }

        /// <summary>
        /// Trims only the padded side, so a left-aligned value keeps leading filler and a
        /// right-aligned one keeps trailing filler.
        /// </summary>
        private string CleanStringData(string stringData)
        {
            if (!string.IsNullOrEmpty(stringData))
            {
                //Elimino los fillers
                if (this.Align == FieldDataAlignEnum.Left)
                {
                    stringData = stringData.TrimEnd(this.Filler);
                }
                else
                {
                    // With filler '0' and right alignment, "000" trims to empty and loads as null
                    // rather than 0.
                    stringData = stringData.TrimStart(this.Filler);
                }
            }

            return stringData;
        }

        /// <summary>
        /// Obtiene el texto del campo AdditionalData particular, sin formatear, es decir
        /// formato de longitud de campo o relleno
        /// </summary>
        /// <returns></returns>
        private string GetPureStringField()
        {
            var obj = this.GetValue();

            if (obj != null)
            {
                if (!string.IsNullOrEmpty(this.Format))
                {
                    // Format is applied only to IFormattable values, a nullable property's value
                    // included; for others it is silently ignored.
                    if (obj is IFormattable)
                    {
                        return ((IFormattable)obj).ToString(this.Format, null);
                    }
                    else
                    {
                        return obj.ToString();
                    }
                }
                else
                {
                    return obj.ToString();
                }
            }
            else
            {
                if (this.ShouldBeFillerStringIfNull)
                {
                    // Requires Length; a null-tolerant field without a length throws here.
                    return new string(this.Filler, this.Length.Value);
                }
            }

            return null;
        }

        private MemberExpression GetPropertyMemberExpression()
        {
            MemberExpression memberExpression;

            // Value-type properties arrive wrapped in a Convert node because the expression
            // returns object, so the member is taken from its operand.
            if (this.DataProperty.Body is MemberExpression)
            {
                memberExpression = (MemberExpression)this.DataProperty.Body;
            }
            else
            {
                memberExpression = ((UnaryExpression)this.DataProperty.Body).Operand as MemberExpression;
            }

            return memberExpression;
        }

        public Type GetPropertyDataType()
        {
            var memberExpression = GetPropertyMemberExpression();

            return memberExpression.Type;
        }

        #endregion
    }
}
