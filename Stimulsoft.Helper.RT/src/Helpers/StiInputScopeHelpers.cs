/*
 * Each read of Number builds a new InputScope containing only the Number name, so callers never
 * share one instance.
 */
using Windows.UI.Xaml.Input;

namespace Stimulsoft.Helper.RT.Helpers
{
    public static class StiInputScopeHelpers
    {
        public static InputScope Number
        {
            get
            {
                var scope = new InputScope();
                var inputScopeName = new InputScopeName(InputScopeNameValue.Number);
                scope.Names.Add(inputScopeName);
                return scope;
            }
        }
    }
}
