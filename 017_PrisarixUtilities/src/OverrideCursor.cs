/*
 * Sets the WPF mouse override cursor for a using block and restores the prior override on dispose,
 * so nested blocks unwind in reverse.
 */
using System.Windows.Input;

namespace Prisarix.Utilities
{
    /// <summary>
    /// using の間だけマウスカーソルを差し替え、終わったら元に戻す
    /// </summary>
    public sealed class OverrideCursor : IDisposable
    {
        private readonly Cursor _previous;

        public OverrideCursor(Cursor cursor)
        {
            _previous = Mouse.OverrideCursor;
            Mouse.OverrideCursor = cursor;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = _previous;
        }
    }
}
