/*
 * Lists the two icon kinds, Path and Image, as named values.
 */
namespace Prisarix.ControlLibrary.Menu
{
    public enum IconTypes
    {
        Path,
        Image,
    }
}
