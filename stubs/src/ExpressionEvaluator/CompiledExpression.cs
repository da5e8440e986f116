// Stand-in for the unserved ExpressionEvaluator library: the members ObviNix.ExpressionEvaluator calls,
// parsing and running the expression with DynamicExpresso.Core.
using System;
using DynamicExpresso;

namespace ExpressionEvaluator
{
    public class CompiledExpression<TResult>
    {
        public CompiledExpression()
        {
        }

        public CompiledExpression(string expression)
        {
            StringToParse = expression;
        }

        public string StringToParse { get; set; }

        public TypeRegistry TypeRegistry { get; set; }

        /// <summary>
        /// Evaluates with the registry's symbols as they are at this call, so a changed or added variable counts.
        /// </summary>
        public TResult Eval()
        {
            var interpreter = new Interpreter();
            if (TypeRegistry != null)
            {
                foreach (var symbol in TypeRegistry.Symbols)
                {
                    interpreter.SetVariable(symbol.Key, symbol.Value);
                }
            }
            return (TResult)interpreter.Eval(StringToParse, typeof(TResult));
        }
    }
}
