/*
 * Navigation moves: first, previous, next, last, and reload.
 */
namespace Prisarix.InfoGrid
{
    public enum MoveDirections
    {
        First,
        Previous,
        Next,
        Last,
        Reload
    }
}
