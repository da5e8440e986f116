/*
 * Holds one string constant, Cod_Age, whose value is the text "21".
 */
namespace ObviNix.Core.Cross.Constantes
{
    public static class CobroExpressConst
    {
        public const string Cod_Age = "21";
    }
}
