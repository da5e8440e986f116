/*
 * Four routine names in the zonas schema: read all, read by id, insert and update. No delete is
 * defined.
 */
namespace ObviNix.Helpers
{
    public static partial class Procedures
    {
        public static class Zonas {
            public const string READ_ALL = "zonas.sp_zonas_read";
            public const string READ_BY_ID = "zonas.sp_zonas_read_by_id";
            public const string INSERT = "zonas.sp_zonas_insert";
            public const string UPDATE = "zonas.sp_zonas_update";
        }
    }
}
