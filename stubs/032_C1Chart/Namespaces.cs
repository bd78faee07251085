// Stand-in for two namespaces of the suite that files of C1.WPF.Chart import (using directives)
// without using any of their types: C1.Chart.Extended (ScaleBase, ColorAxisRenderer,
// HeatmapHelper, HierarchicalUtils, WaterfallHelper) and C1.WPF.Views (Histogram).
namespace C1.Chart.Extended
{
}

namespace C1.WPF.Views
{
}
