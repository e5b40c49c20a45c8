/*
 * Attribute for properties that only stores an error message, set once through its constructor.
 */
using System;

namespace Mitevex.Core.ViewModel
{
    [AttributeUsage(AttributeTargets.Property)]
    public class Required : Attribute
    {
        public string ErrorMessage { get; private set; }
        public Required(string ErrorMessage)
        {
            this.ErrorMessage = ErrorMessage;
        }
    }
}
