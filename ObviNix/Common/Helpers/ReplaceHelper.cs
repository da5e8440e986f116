/*
 * Holds pairs of search text and replacement text and applies all of them to a string, turning
 * keys and values into text with ToString.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ObviNix.Common.Helpers
{
    public class ReplaceHelper<TKey, TValue>
    {
        private Dictionary<TKey, TValue> DictionaryRelationships = new Dictionary<TKey, TValue>();

        public void AddRelationship(TKey key, TValue value)
        {
            // Dictionary.Add throws on a key already added, so redefining a key means calling
            // ClearRelationships first.
            DictionaryRelationships.Add(key, value);
        }

        public void ClearRelationships()
        {
            if (DictionaryRelationships.Count > 0) DictionaryRelationships.Clear();
        }

        public string Replace(string pStringToReplace)
        {
            if (DictionaryRelationships.Count > 0)
            {
                var sb = new StringBuilder(pStringToReplace);

                foreach (var pair in DictionaryRelationships)
                {
                    // Pairs run in the dictionary's enumeration order on the growing result, so
                    // later pairs see earlier output: with a→b then b→c, "ab" becomes "bb" and
                    // then "cc".
                    sb.Replace(pair.Key.ToString(), pair.Value.ToString());
                }

                return sb.ToString();
            }
            else
                throw new Exception("Debe agregar relaciones de reemplazo. Utilice metodo AddRelationship");
        }
    }
}
