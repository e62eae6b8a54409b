// Stands in for the Windows Phone platform's System.Windows.Input namespace (input scopes and
// gesture event args; ICommand comes from .NET itself).
namespace System.Windows.Input
{
    using System.Collections.Generic;

    public class InputScope
    {
        public InputScope()
        {
            this.Names = new List<InputScopeName>();
        }

        public List<InputScopeName> Names { get; private set; }
    }

    public class InputScopeName
    {
        public InputScopeNameValue NameValue { get; set; }
    }

    public enum InputScopeNameValue
    {
        Default = 0,
        Url = 1,
        EmailSmtpAddress = 5,
        Number = 29,
        Text = 49,
        Chat = 50,
        Search = 51,
    }
}
