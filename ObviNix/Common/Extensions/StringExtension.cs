using System;
using System.Linq;
using System.Text;

namespace ObviNix.Common.Extensions
{
    public static class StringExtension
    {
        /// <summary>
        /// Access: public
        ///  
        /// Method implementation: Returns the string where a supplied word is replaced by a supplied value.
        /// This function will not replace the word inside a compound word (i.e. part of a larger word, ex: 'This word')
        /// Useful for parsing strings. Does not remove formatting (i.e. line feeds, spaces, tabs)
        ///  
        /// Arguments:
        /// s: The string to parse (i.e. the replaced word to replace)
        /// word: The word to find in the string
        /// bywhat:  The value to replace the supplied word
        /// </summary>
        public static string ReplaceWholeWord(this string s, string word, string bywhat)
        {
            char firstLetter = word[0];

            var sb = new StringBuilder();

            var index = 0;

            // Stops where no full match fits; the remaining tail is copied after the loop.
            while (index < s.Length - word.Length + 1)
            {
                bool replacing = false;

                char c = s[index];

                if (c == firstLetter)
                {
                    if (s.Substring(index, word.Length).Equals(word))
                    {
                        replacing = true;

                        bool foundWholeWord = true;

                        /// Si despues de la coincidencia un caracter es nuevamente una letra, entonces 
                        /// indico que la campa coincidida no es una palabra completa (puede estar dentro de otra palabra)
                        /// y por lo tanto no hay que reemplazar.
                        /// Ej: "Bill fue a la casa de su papa con los zapatos papales" -> papa coincide 2 veces, pero solo en una de ellas
                        /// es una palabra completa, y por lo tanto retorna 1.
                        if (s.Length > index + word.Length)
                        {
                            if (char.IsLetter(s[index + word.Length]))
                            {
                                foundWholeWord = false;
                            }
                        }

                        // Likewise a letter just before the match means it ends a longer word.
                        if (index > 0 && char.IsLetter(s[index - 1]))
                        {
                            foundWholeWord = false;
                        }

                        if (foundWholeWord)
                        {
                            sb.Append(bywhat);
                        }
                        else
                        {
                            sb.Append(word);
                        }

                        // A rejected match still skips the whole word, so overlapping matches
                        // starting inside it are not checked.
                        index += word.Length;
                    }
                }

                if (!replacing)
                {
                    sb.Append(c);
                    index++;
                }
            }

            if (s.Length - index > 0)
            {
                sb.Append(s.Substring(index));
            }

            return sb.ToString();
        }
        /// <summary>
        /// Invierte el orden de los caracteres de un string
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string Reverse(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            // Reverses UTF-16 units, so surrogate pairs and combining marks come out split or
            // reordered.
            char[] charArray = str.ToArray();
            Array.Reverse(charArray);

            return new string(charArray);
        }
    }
}
