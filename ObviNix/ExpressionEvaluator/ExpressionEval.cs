/*
 * Wraps a compiled expression so callers can set its text, register named variables and evaluate
 * it to a typed result, with a non-generic form returning object.
 */
using ExpressionEvaluator;

namespace ObviNix.ExpressionEvaluator {
    public class ExpressionEval<TResult> {
        public string ExpressionToEval {
            get {
                return CompiledExp.StringToParse;
            }
            set {
                CompiledExp.StringToParse = value;
            }
        }

        protected CompiledExpression<TResult> CompiledExp { get; set; }

        public ExpressionEval() {
            CompiledExp = new CompiledExpression<TResult>();
        }

        public ExpressionEval(string expression) {
            CompiledExp = new CompiledExpression<TResult>(expression);
        }

        /// <summary>
        /// The registry is created only when the first variable is added; later calls register into
        /// that same registry.
        /// </summary>
        public void AddVariable(string varName, object var) {
            if (CompiledExp.TypeRegistry == null) {
                CompiledExp.TypeRegistry = new TypeRegistry();
            }
            CompiledExp.TypeRegistry.RegisterSymbol(varName, var);
        }

        public TResult Eval() {
            return CompiledExp.Eval();
        }

        /// <summary>
        /// Replaces the stored expression text, so later parameterless Eval calls evaluate this
        /// expression.
        /// </summary>
        public TResult Eval(string expression) {
            ExpressionToEval = expression;
            return Eval();
        }
    }

    public class ExpressionEval : ExpressionEval<object> {}
}
