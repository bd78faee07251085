/*
 * Exposes one process-wide DryIoc container slot, which is null until something assigns it.
 */
namespace Prisarix.Core.Service
{
    public static class ContainerLocator
    {
        public static DryIoc.IContainer Container { get; set; } = null;
    }
}
