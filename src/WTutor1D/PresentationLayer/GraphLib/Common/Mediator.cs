/*
 * Links plotter children to the plotter and to each other. Elements register themselves through
 * the RegisterElement overloads. Side elements go to the left or bottom panel, and viewport
 * property changes are raised again as ViewportChanged. Central elements are added to the graph
 * panel, and their bound changes are raised again as ContentBoundsChanged. The axes feed tick
 * changes to the axis grid, and they may register in either order with the grid, because whichever
 * arrives second connects the ScreenTicksChanged handlers.
 */
using WTutor1D.PresentationLayer.GraphLib.Charts.Axes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace WTutor1D.PresentationLayer.GraphLib.Common
{
    public class Mediator
    {
        private Plotter _plotter;
        private AxisGrid _axisGrid;
        private Axis _verticalAxis;
        private Axis _horizontalAxis;
        private ViewportElement _viewport;
        /// <summary>
        /// Holds the central elements in registration order. GetElementBounds reads their bounds
        /// from here.
        /// </summary>
        private List<CentralElement> _viewportElements = new List<CentralElement>();
        public Mediator(Plotter parentPlotter)
        {
            // Its task: to simplify the graphs' access to the plotter's elements. It keeps a reference to the plotter.
            _plotter = parentPlotter;
        }
        /// <summary>
        /// A placement other than Bottom or Left adds the element to no panel.
        /// </summary>
        public void RegisterElement(SideElement element)
        {
            if (element.Placement == Placement.Bottom)
            {
                _plotter.AddToBottom(element);
            }
            else if (element.Placement == Placement.Left)
            {
                _plotter.AddToLeft(element);
            }
        }

        public ViewportElement Viewport
        {
            get
            {
                return _viewport;
            }
        }

        public void RegisterElement(ViewportElement element)
        {
            _viewport = element;
            // Every viewport property change, whatever the property, raises one ViewportChanged
            // with empty arguments.
            _viewport.PropertyChanged += (d, e) =>
              {
                  // Its own forwarding of the raw events
                  ViewportChanged?.Invoke(this, EventArgs.Empty);
              };
        }
        // The event to which all elements subscribe to follow the viewport's changes
        public event EventHandler ViewportChanged;
        /// <summary>
        /// Raised whenever a registered central element reports a bounds change. The sender is the
        /// Mediator, not the element.
        /// </summary>
        public event EventHandler ContentBoundsChanged;
        public void RegisterElement(AxisGrid element)
        {
            // A second axis grid throws. The first one is connected to any axes already
            // registered.
            if (_axisGrid == null)
            {
                _axisGrid = element;
                if (_verticalAxis != null)
                {
                    _verticalAxis.ScreenTicksChanged += (d, e) =>
                        {
                            _axisGrid.OnTicksChanged(_verticalAxis.Ticks, _verticalAxis.Placement);
                        };
                }
                if (_horizontalAxis != null)
                {
                    _horizontalAxis.ScreenTicksChanged += (d, e) =>
                    {
                        _axisGrid.OnTicksChanged(_horizontalAxis.Ticks, _horizontalAxis.Placement);
                    };
                }
            }
            else { throw new InvalidOperationException("Only one axis grid can be added to plotter."); }
        }

        public Axis Vertical
        {
            get
            {
                return _verticalAxis;
            }
        }
        public Axis Horizontal
        {
            get
            {
                return _horizontalAxis;
            }
        }
        public void RegisterElement(Axis element)
        {
            // A null element, or a placement other than Bottom or Left, is ignored. A second axis
            // on the same side throws.
            if (element?.Placement == Placement.Bottom)
            {
                if (_horizontalAxis != null)
                {
                    throw new InvalidOperationException("Plotter can contain only one horizontal axis.");
                }
                _horizontalAxis = element;
                // The handler is connected here only if the grid registered first; otherwise
                // RegisterElement(AxisGrid) connects it.
                if (_axisGrid != null)
                {
                    _horizontalAxis.ScreenTicksChanged += (d, e) =>
                    {
                        _axisGrid.OnTicksChanged(_horizontalAxis.Ticks, _horizontalAxis.Placement);
                    };
                }
            }
            else if (element?.Placement == Placement.Left)
            {
                if (_verticalAxis != null)
                {
                    throw new InvalidOperationException("Plotter can contain only one vertical axis.");
                }
                _verticalAxis = element;
                if (_axisGrid != null)
                {
                    _verticalAxis.ScreenTicksChanged += (d, e) =>
                    {
                        _axisGrid.OnTicksChanged(_verticalAxis.Ticks, _verticalAxis.Placement);
                    };
                }
            }
        }
        public void RegisterElement(CentralElement element)
        {
            // The element is tracked for bounds queries, placed in the graph panel and watched for
            // bounds changes.
            _viewportElements.Add(element);
            _plotter.AddToViewport(element);
            element.ContentBoundsChanged += Element_ContentBoundsChanged;
        }
        private void Element_ContentBoundsChanged(object sender, EventArgs e)
        {
            ContentBoundsChanged?.Invoke(this, EventArgs.Empty);
        }
        internal IEnumerable<Rect> GetElementBounds()
        {
            // Evaluated lazily, so each enumeration calls GetContentBounds on the elements
            // registered at that moment.
            return _viewportElements.Select(el => el.GetContentBounds());
        }
        internal TickInfo[] GetVerticalTicks()
        {
            if (_verticalAxis != null)
            {
                return _verticalAxis.Ticks;
            }
            else
            {
                // Returns an empty array rather than null when no vertical axis exists, so callers
                // can check Length.
                return new TickInfo[] { };
            }
        }
    }
}
