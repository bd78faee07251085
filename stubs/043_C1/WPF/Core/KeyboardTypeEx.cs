// Stand-in for C1.WPF.Core's KeyboardTypeEx: the input scopes of the keyboards an editor asks for
// (text, whole numbers, decimals, addresses), and a copy of one to give an editor.
using System.Linq;
using System.Windows.Input;

namespace C1.WPF.Core
{
    internal static class KeyboardTypeEx
    {
        public static InputScope Default => Create(InputScopeNameValue.Default);

        public static InputScope Numeric => Create(InputScopeNameValue.Digits);

        public static InputScope Decimal => Create(InputScopeNameValue.Number);

        public static InputScope Url => Create(InputScopeNameValue.Url);

        /// <summary>
        /// A new input scope with the same names, since one scope cannot serve two editors.
        /// </summary>
        public static InputScope Copy(this InputScope scope)
        {
            var copy = new InputScope();
            if (scope != null)
            {
                foreach (var name in scope.Names.OfType<InputScopeName>())
                    copy.Names.Add(new InputScopeName(name.NameValue));
            }
            return copy;
        }

        private static InputScope Create(InputScopeNameValue value)
        {
            var scope = new InputScope();
            scope.Names.Add(new InputScopeName(value));
            return scope;
        }
    }
}
