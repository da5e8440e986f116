/*
 * Schema-qualified routine names for provincias: read all, read by id, insert, update and a fifth
 * read, READ_BY_PAIS_ID. There is no delete.
 */
namespace ObviNix.Helpers
{
    public static partial class Procedures {
        public static class Provincias
        {
            public const string READ_ALL = "provincias.sp_provincias_read";
            public const string READ_BY_ID = "provincias.sp_provincias_read_by_id";
            public const string INSERT = "provincias.sp_provincias_insert";
            public const string UPDATE = "provincias.sp_provincias_update";
            public const string READ_BY_PAIS_ID = "provincias.sp_provincias_read_by_id_pais";
        }
    }
}
