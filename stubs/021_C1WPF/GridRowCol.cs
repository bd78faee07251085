// Stand-in for C1.WPF.Grid's GridRowCol, which no file of the grid parts holds: the base of
// FlexGrid's rows and columns, with the index of the row or column in its collection and the
// change notification that the grid and its bindings follow.
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace C1.WPF.Grid
{
    public class GridRowCol : INotifyPropertyChanged, INotifyPropertyChanging
    {
        /// <summary>
        /// The index of the row or column in its collection; -1 while it is in none.
        /// </summary>
        public int Index { get; internal set; } = -1;

        public event PropertyChangedEventHandler PropertyChanged;

        public event PropertyChangingEventHandler PropertyChanging;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanging([CallerMemberName] string propertyName = null)
        {
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }
    }
}
