/*
 * Wraps one export column: a title, an expression that selects a property of the entity, and
 * optional callbacks run around writing each cell. Values are read by reflection on the property
 * named in the expression rather than by compiling the expression.
 */
namespace ObviNix.Common.Export
{
    using System;
    using System.Linq.Expressions;
    using System.Reflection;

    public class ExcelTableField<TItem, TPropType> : IExcelTableField
    {
        #region <<属性>>

        /// <summary>
        /// Excel文件列标题
        /// </summary>
        public string ColumnTitle { get; private set; }

        /// <summary>
        /// 实体类的某一数据项属性
        /// </summary>
        public Expression<Func<TItem, TPropType>> DataProperty { get; private set; }

        #endregion //end <<属性>>

        /// <summary>
        /// 获取对应属性的值
        /// </summary>
        /// <param name="target">目标对象</param>
        /// <returns></returns>
        public TPropType GetValue(Object target)
        {
            // Looks up the PropertyInfo behind the expression and reads it from target; the
            // selected member must be a property, since Member is cast to PropertyInfo.
            return (TPropType)((PropertyInfo)this.GetPropertyMemberExpression().Member).GetValue(target, null);
        }

        /// <summary>
        /// 获取对应属性的值
        /// </summary>
        /// <param name="target">目标对象</param>
        /// <returns></returns>
        public object GetObjectValue(Object target)
        {
            // Boxes the typed value so that Export can read it through IExcelTableField.
            return this.GetValue(target);
        }

        /// <summary>
        /// 预期的属性成员表达式
        /// </summary>
        private MemberExpression GetPropertyMemberExpression()
        {
            MemberExpression memberExpr;

            // With Func<TItem, object>, a value-type property such as x => x.Age is wrapped in a
            // Convert node, so the else branch takes the operand beneath it.
            if (this.DataProperty.Body is MemberExpression)
            {
                memberExpr = (MemberExpression)this.DataProperty.Body;
            }
            else
            {
                memberExpr = ((UnaryExpression)this.DataProperty.Body).Operand as MemberExpression;
            }

            return memberExpr;
        }

        /// <summary>
        /// 获取属性值得类型
        /// </summary>
        public Type GetPropertyDataType()
        {
            // Gives the property's own type, e.g. int for x => x.Age even when TPropType is
            // object.
            return this.GetPropertyMemberExpression().Type;
        }

        public Action<ExcelExportSetColumnValueActionData> BeforeSetValueAction { get; set; }

        public Action<ExcelExportSetColumnValueActionData> AfterSetValueAction { get; set; }

        /// <summary>
        /// Contructor
        /// </summary>
        public ExcelTableField(string columnTitle, Expression<Func<TItem, TPropType>> dataProp, Action<ExcelExportSetColumnValueActionData> beforeSetValueAction = null, Action<ExcelExportSetColumnValueActionData> afterSetValueAction = null)
        {
            this.ColumnTitle = columnTitle;
            this.DataProperty = dataProp;
            this.BeforeSetValueAction = beforeSetValueAction;
            this.AfterSetValueAction = afterSetValueAction;
        }
    }
}
