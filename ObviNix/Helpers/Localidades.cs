/*
 * Routine names for localidades, each qualified as schema.name. Procedures is a partial static
 * class, so each entity's nested class lives in its own file.
 */
namespace ObviNix.Helpers
{
    public static partial class Procedures {
        public static class Localidades {
            public const string READ_ALL = "localidades.sp_localidades_read";
            public const string READ_BY_ID = "localidades.sp_localidades_read_by_id";
            public const string INSERT = "localidades.sp_localidades_insert";
            public const string UPDATE = "localidades.sp_localidades_update";
            public const string READ_FILTERED = "localidades.sp_localidades_read_by_provincia_localidad";
        }
    }
}
