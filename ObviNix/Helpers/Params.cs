/*
 * Full routine set in the sys_params schema, including DELETE, which several sibling classes lack.
 * Each constant is copied into callers at compile time.
 */
namespace ObviNix.Helpers
{
    public static partial class Procedures
    {
        public static class Params
        {
            public const string READ_ALL = "sys_params.sp_sysparams_read";
            public const string READ_BY_ID = "sys_params.sp_sysparams_read_by_id";
            public const string INSERT = "sys_params.sp_sysparams_insert";
            public const string UPDATE = "sys_params.sp_sysparams_update";
            public const string DELETE = "sys_params.sp_sysparams_delete";
        }
    }
}
