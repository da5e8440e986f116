/*
 * Roles routine names, including DELETE. The read-all constant is named REAL_ALL, so callers must
 * use that exact identifier.
 */
namespace ObviNix.Helpers
{
    public static partial class Procedures {
        public static class Roles {
            public const string REAL_ALL = "roles.sp_roles_read";
            public const string INSERT = "roles.sp_roles_insert";
            public const string UPDATE = "roles.sp_roles_update";
            public const string READ_BY_ID = "roles.sp_roles_read_by_id";
            public const string DELETE = "roles.sp_roles_delete";
        }
    }
}
