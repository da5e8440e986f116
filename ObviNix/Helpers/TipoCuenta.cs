/*
 * Routine names in the tipos_cuentas schema. The routines drop that underscore
 * (sp_tiposcuentas_...), and there is no delete.
 */
namespace ObviNix.Helpers
{
    public static partial class Procedures
    {
        public static class TipoCuenta {
            public const string READ_ALL = "tipos_cuentas.sp_tiposcuentas_read";
            public const string READ_BY_ID = "tipos_cuentas.sp_tiposcuentas_read_by_id";
            public const string INSERT = "tipos_cuentas.sp_tiposcuentas_insert";
            public const string UPDATE = "tipos_cuentas.sp_tiposcuentas_update";
        }
    }
}
