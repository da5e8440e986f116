/*
 * Describes one export column: its title, its data type, how to read a target's value, and hooks
 * around setting each value.
 */
using System;

namespace ObviNix.Common.Export
{
    public interface IExcelTableField
    {
        string ColumnTitle { get; }
        Type GetPropertyDataType();
        object GetObjectValue(object target);
        Action<ExcelExportSetColumnValueActionData> BeforeSetValueAction { get; set; }
        Action<ExcelExportSetColumnValueActionData> AfterSetValueAction { get; set; }
    }
}
