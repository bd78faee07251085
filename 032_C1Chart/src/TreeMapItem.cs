using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace C1.Chart
{
	/// <summary>
	/// TreeMapItem
	/// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TreeMapItem 
    {
        private double _titleSize = 24;
        private bool _isTitle = false;
        private _Rect _rect;

        /// <summary>
        /// Gets or sets Label.
        /// </summary>
        public string Label
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets Value.
        /// </summary>
        public double Value
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Parent.
        /// </summary>
        public TreeMapItem Parent
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets Items.
        /// </summary>
        public List<TreeMapItem> Items
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets Min.
        /// </summary>
        public double Min
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Max.
        /// </summary>
        public double Max
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets TitleFill.
        /// </summary>
        public object TitleFill
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets TitleStroke.
        /// </summary>
        public object TitleStroke
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Fill.
        /// </summary>
        public object Fill
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Stroke.
        /// </summary>
        public  object Stroke
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets Type.
        /// </summary>
        public TreeMapType Type
        {
            get;
            set;
        }

        /// <summary>
        /// Gets Treemap.
        /// </summary>
        public ITreeMap Treemap
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets Depth.
        /// </summary>
        public int Depth
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Item.
        /// </summary>
        public object Item
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeMapItem"/> class.
        /// </summary>
        /// <param name="treemap">Parent of TreeMap.</param>
        /// <param name="titleSize">TitleSize.</param>
        public TreeMapItem(ITreeMap treemap, double titleSize = 20)
        {
            Treemap = treemap;
            _titleSize = titleSize;

            // Stroke and title stroke both default to the boxed int 0xffff0000 until replaced.
            TitleStroke = Stroke = 0xffff0000;
            // Max starts at the smallest double and Min at the largest, so the first value
            // compared replaces both.
            Max = Double.MinValue;
            Min = Double.MaxValue;
            Items = new List<TreeMapItem>();
        }

        /// <summary>
        /// Draw item.
        /// </summary>
        /// <param name="engine">renderEngine.</param>
        public void Draw(IRenderEngine engine)
        {
            var r = Rect;
            var x = r.Left;
            var y = r.Top;
            var w = r.Width;
            var h = r.Height;
            // Nodes with no width or height are skipped entirely, including the rendering
            // callbacks.
            if (w<=0 || h<=0)
            {
                return;
            }

            // Thickness 0 means the rectangle is drawn with no visible outline; gaps between nodes
            // come from the insets in Rect.
            engine.SetStrokeThickness(0d);
            if (IsTitle)
            {
                engine.SetFill(TitleFill);
                engine.SetStroke(TitleStroke);
            }
            else
            {
                engine.SetFill(Fill);
                engine.SetStroke(Stroke);
            }

            // The rendering callback runs before DrawRect, so it can change engine state such as
            // the fill for this node.
            Treemap.OnNodeRendering(engine, Item, x, y, w, h, Depth, IsTitle);
            engine.DrawRect(x, y, w, h);
            Treemap.OnNodeRendered(engine, Item, x, y, w, h, Depth, IsTitle);
        }

        /// <summary>
        /// Gets the rect of Items.
        /// </summary>
        public _Rect ItemsRect
        {
            get
            {
                _Rect r = Rect;
                var rr = _rect;
                // The inset is 2 at depth 1 and 0.5 at deeper levels. It matches the inset used in
                // Rect.
                var _posw = (Depth == 1) ? 2 : 0.5;

                if (IsTitle)
                {
                    if (Type == TreeMapType.Horizontal)
                    {
                        // The content area is to the right of the title strip with a 1-unit gap.
                        // Its width is the full width minus the title width minus twice the inset.
                        return new _Rect(r.Left + r.Width + 1, r.Top, rr.Width - r.Width - _posw * 2, r.Height + 1);
                    }
                    else
                    {
                        return new _Rect(r.Left, r.Top + r.Height + 1, r.Width + 1, rr.Height - r.Height - _posw * 2);
                    }
                }
                else
                {
                    // Only title nodes have a content area; other nodes return an empty rectangle.
                    return new _Rect(0, 0, 0, 0);
                }
            }
        }

        /// <summary>
        /// Gets Rect.
        /// </summary>
        public _Rect Rect
        {
            get
            {
                _Rect r = _rect;
                var _posw = (Depth == 1) ? 2 : 0.5;
                var a = r.Width;
                var b = r.Height;
                var x = r.Left;
                var y = r.Top;
                if (IsTitle)
                {
                    if (Type == TreeMapType.Horizontal)
                    {
                        // The title strip is the title size, or the full width if that is smaller;
                        // then it is trimmed by the insets but never below the title size. With
                        // width 100, title 24 and depth 1, a = max(24, 24 - 4) = 24.
                        a = ((r.Width) > _titleSize) ? _titleSize : a ;
                        a = Math.Max(_titleSize, a - 2 * _posw);
                        // Sizes smaller than twice the inset become 0, never negative.
                        b = (r.Height > _posw * 2) ? r.Height - _posw * 2 : 0;
                    }
                    else
                    {
                        b = ((r.Height) > _titleSize) ? _titleSize : b;
                        b = Math.Max(_titleSize, b - 2 * _posw);
                        a = (r.Width > _posw * 2) ? r.Width - _posw * 2 : 0;
                    }
                    // Only title rectangles are moved by the inset; plain nodes keep their origin
                    // and only shrink.
                    x += _posw;
                    y += _posw;
                }
                else
                {
                    a = (r.Width > _posw * 2) ? r.Width - _posw * 2 : 0;
                    b = (r.Height > _posw * 2) ? r.Height - _posw * 2 : 0;
                }
                return new _Rect(x, y, a, b);
            }
            set
            {
                // The stored rectangle is the full, uninset one; the getter applies the insets
                // each time it is read.
                if (value != _rect)
                {
                    _rect = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether this node is title.
        /// </summary>
        public bool IsTitle
        {
            get
            {
                return _isTitle;
            }
            set
            {
                if (value != _isTitle)
                {
                    _isTitle = value;
                }
            }
        }
    }
}
