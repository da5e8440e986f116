// Stand-in for the unserved ExpressionEvaluator library: the names (symbols) an expression may use.
using System.Collections.Generic;

namespace ExpressionEvaluator
{
    public class TypeRegistry
    {
        internal Dictionary<string, object> Symbols { get; } = new Dictionary<string, object>();

        public void RegisterSymbol(string name, object value)
        {
            Symbols[name] = value;
        }
    }
}
