/*
 * Full routine set in the sys_param_category schema. The routine prefix is sp_param_category
 * rather than the schema name, so routine names cannot be derived from the schema.
 */
namespace ObviNix.Helpers
{
    public static partial class Procedures
    {
        public static class ParamsCategory
        {
            public const string READ_ALL = "sys_param_category.sp_param_category_read";
            public const string READ_BY_ID = "sys_param_category.sp_param_category_read_by_id";
            public const string INSERT = "sys_param_category.sp_param_category_insert";
            public const string UPDATE = "sys_param_category.sp_param_category_update";
            public const string DELETE = "sys_param_category.sp_param_category_delete";
        }
    }
}
