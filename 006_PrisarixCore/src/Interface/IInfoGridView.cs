/*
 * Single-method view contract for rebuilding grid columns; nothing is returned.
 */
namespace Prisarix.Core.Interface {
    public interface IInfoGridView {
        void GenerateColumns();
    }
}
