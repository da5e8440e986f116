/*
 * Pairs an item that failed with its error message text.
 */
using System;

namespace ObviNix.Core.Entities
{
    public class ExecuteSafeBlockErrorDataResult<E> where E : class
    {
        public E IterationItemError { get; set; }
        public String errorMessage { get; set; }
    }
}
