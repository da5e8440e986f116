/*
 * Routine names in the sys_modules schema: read all, insert, update and read by id, with no delete
 * defined.
 */
namespace ObviNix.Helpers
{
    public static partial class Procedures
    {
        public static class Modules {
            public const string READ_ALL = "sys_modules.sp_sysmodules_read";
            public const string INSERT = "sys_modules.sp_sysmodules_insert";
            public const string UPDATE = "sys_modules.sp_sysmodules_update";
            public const string READ_BY_ID = "sys_modules.sp_sysmodules_read_by_id";
        }
    }
}
