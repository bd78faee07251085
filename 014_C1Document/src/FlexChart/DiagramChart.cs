/*
 * Draws a FlexDiagram into a C1Graphics area and supports hit testing on it. The constructor
 * records the owner and sets a 12-point Arial header font. Draw first fills in missing title-image
 * sizes from their images. It then measures the diagram, scales it uniformly to fit the target
 * area, centres it, renders it and restores the original transform.
 */
using System;
using C1.Chart;
using C1.Diagram;
using C1.Diagram.Standard;
using C1.Document.Util;
using GrapeCity.Documents.Drawing;

namespace C1.Document.FlexChart
{
    [System.CLSCompliant(false)]
    public class DiagramChart : FlexDiagram, IDrawAndHitTest, IOwnedObject
    {
        public DiagramChart(object owner)
        {
            (this as IOwnedObject).Owner = owner;

            Header.Style.Font = new C1.Chart.Standard.Font
            {
                FontName = "Arial",
                FontSize = 12
            };
        }

        object IOwnedObject.Owner { get; set; }

        #region Render
        void IDrawAndHitTest.Draw(C1Graphics g, double width, double height)
        {
            foreach (Node n in Nodes)
            {
                if (n.TitleImage != null)
                {
                    // Only nodes with an unsized title image are filled in, and only from an image
                    // that is an IImage and not yet disposed.
                    if (n.TitleImageSize.IsEmpty)
                    {
                        IImage image = n.TitleImage as IImage;
                        if (image != null && !image.Disposed)
                        {
                            n.TitleImageSize = new System.Drawing.Size(image.Width, image.Height);
                        }
                    }
                }
            }

            using (GraphicsRenderEngine re = new GraphicsRenderEngine(g, true))
            {
                _Size size = (this as ISizeProvider).Measure(re);
                // The smaller ratio fits both dimensions. For example, a 200×100 area and a
                // measured 100×100 diagram give zoom 1, offsetX 50 and offsetY 0.
                float zoom = (float)Math.Min(width / size.Width, height / size.Height);
                double offsetX = (width - size.Width * zoom) * 0.5;
                double offsetY = (height - size.Height * zoom) * 0.5;
                // The original transform is saved and restored after rendering, so later drawing
                // on g is not scaled. The scale is applied on a copy converted between the two
                // matrix types.
                var transform = g.Transform;
                var mtx = new GrapeCity.Documents.Common.Matrix(transform.M11, transform.M12, transform.M21, transform.M22, transform.OffsetX, transform.OffsetY);
                mtx = mtx.Scale(zoom, zoom);
                g.Transform = new C1.Interop.Matrix(mtx.M11, mtx.M12, mtx.M21, mtx.M22, mtx.M31, mtx.M32);
                // The scale is already in the transform, so the offsets are divided by zoom to
                // stay correct after scaling. With zoom 2, an offset of 100 becomes 50.
                C1.Chart.Extensions.Render(this, re, offsetX / zoom, offsetY / zoom, size.Width, size.Height);
                g.Transform = transform;
            }
        }
        #endregion

        HitTestInfo IDrawAndHitTest.HitTest(double x, double y)
        {
            var ht = base.HitTest(x, y);
            // Only the point from the base hit test is kept, and the element is always reported as
            // None.
            return new C1.Chart.HitTestInfo(this, new _Point(ht.X, ht.Y), ChartElement.None);
        }
    }
}
