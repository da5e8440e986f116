// Stand-in for the unserved ExpressionEvaluator library: the members ObviNix.ExpressionEvaluator calls,
// parsing and running the expression with DynamicExpresso.Core.
using System;
using DynamicExpresso;

namespace ExpressionEvaluator
{
    public class CompiledExpression<TResult>
    {
        private string stringToParse;
        private Lambda compiled;

        public CompiledExpression()
        {
        }

        public CompiledExpression(string expression)
        {
            StringToParse = expression;
        }

        /// <summary>
        /// Setting a new text drops the compiled form, so one instance can evaluate several expressions.
        /// </summary>
        public string StringToParse
        {
            get { return stringToParse; }
            set
            {
                stringToParse = value;
                compiled = null;
            }
        }

        public TypeRegistry TypeRegistry { get; set; }

        public TResult Eval()
        {
            if (compiled == null)
            {
                var interpreter = new Interpreter();
                if (TypeRegistry != null)
                {
                    foreach (var symbol in TypeRegistry.Symbols)
                    {
                        interpreter.SetVariable(symbol.Key, symbol.Value);
                    }
                }
                compiled = interpreter.Parse(StringToParse, typeof(TResult));
            }
            return (TResult)compiled.Invoke();
        }
    }
}
