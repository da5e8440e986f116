using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ObviNix.Common.Extensions
{
    public static class DataTableExtension
    {
        /// <summary>
        /// Returns a converted copy; the source rows are modified in place before import, and the
        /// source keeps its original column type.
        /// </summary>
        public static T CambiarColumnaANumerica<T>(this T originalTabla, string columnName)
           where T : DataTable
        {
            var tabla = (T)originalTabla.Clone();

            /// Cambio el tipo de dato de la columna columnName a decimal
            tabla.Columns[columnName].DataType = typeof(decimal);

            foreach (DataRow row in originalTabla.Rows)
            {
                /// En caso de no quitar el signo $ y tambien la coma y colocar el punto, falla el parse
                /// para columnas de tipo String que contienen valores numericos.
                string valorLimpio = row[columnName].ToString().Replace("$", string.Empty).Trim();

                if (!string.IsNullOrEmpty(valorLimpio))
                {
                    // Parsed with es-AR culture, so "1.234,56" becomes 1234.56 and a dot is the
                    // thousands separator.
                    row[columnName] = Convert.ToDecimal(valorLimpio, CultureInfo.GetCultureInfo("es-AR"));
                }
                else
                {
                    row[columnName] = DBNull.Value;
                }

                tabla.ImportRow(row);
            }

            return tabla;
        }

        public static T CambiarColumnaANumerica<T>(this T originalTabla, List<string> columnsNames)
          where T : DataTable
        {
            // Every listed column must exist; an unknown name throws before any row is copied.
            var tabla = (T)originalTabla.Clone();

            foreach (string columnName in columnsNames)
            {
                /// Cambio el tipo de dato de la columna columnName a decimal
                tabla.Columns[columnName].DataType = typeof(decimal);
            }

            foreach (DataRow row in originalTabla.Rows)
            {
                foreach (string columnName in columnsNames)
                {
                    /// En caso de no quitar el signo $ y tambien la coma y colocar el punto, falla el parse
                    /// para columnas de tipo String que contienen valores numericos.
                    string valorLimpio = row[columnName].ToString().Replace("$", string.Empty).Trim();

                    if (!string.IsNullOrEmpty(valorLimpio))
                    {
                        row[columnName] = Convert.ToDecimal(valorLimpio, CultureInfo.GetCultureInfo("es-AR"));
                    }
                    else
                    {
                        row[columnName] = DBNull.Value;
                    }
                }

                tabla.ImportRow(row);
            }

            return tabla;
        }

        /// <summary>
        /// Values are not quoted or escaped, so a value containing Separator or a line break splits
        /// the row.
        /// </summary>
        public static string ToCSV(this DataTable DataTable, char Separator)
        {
            StringBuilder Csv = new StringBuilder();

            for (int i = 0; i < DataTable.Columns.Count; i++)
            {
                Csv.Append(DataTable.Columns[i]);

                if (i < DataTable.Columns.Count - 1)
                {
                    Csv.Append(Separator);
                }
            }

            Csv.AppendLine();

            foreach (DataRow DataTableRow in DataTable.Rows)
            {
                for (int i = 0; i < DataTable.Columns.Count; i++)
                {
                    Csv.Append(DataTableRow[i].ToString());

                    if (i < DataTable.Columns.Count - 1)
                    {
                        Csv.Append(Separator);
                    }
                }

                Csv.AppendLine();
            }

            return Csv.ToString();
        }

        /// <summary>
        /// Listed columns move to the front in the given order; unlisted ones keep their relative
        /// order after them.
        /// </summary>
        public static void SetColumnsOrder(this DataTable table, params string[] columnNames)
        {
            int index = 0;

            foreach (var columnName in columnNames)
            {
                table.Columns[columnName].SetOrdinal(index);
                index++;
            }
        }

    }
}
