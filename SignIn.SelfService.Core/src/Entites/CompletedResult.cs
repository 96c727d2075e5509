/*
 * Pairs a result value with an optional exception; the exception is null when the constructor is
 * not given one.
 */
using System;

namespace SignIn.SelfService.Core.Entites
{
    public class CompletedResult<T>
    {
        public CompletedResult(T resutData, Exception exception = null)
        {
            this.ResutData = resutData;    
            this.Exception = exception;
        }
        public Exception Exception { get; set; }
        public T ResutData { get; set; }
    }
}
