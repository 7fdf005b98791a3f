using System;
using System.Collections.Generic;
using System.Windows;
using WTutor1D.PresentationLayer;
using WTutor1D.PresentationLayer.GraphLib.Common;
using WTutor1D.PresentationLayer.GraphLib.Common.Auxiliary;

namespace WTutor1D.PresentationLayer.GraphLib.Charts
{
    public abstract class Graph : CentralElement
    {
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register(
            "DataSource",
            typeof(List<Point>),
            typeof(Graph),
            new PropertyMetadata(new List<Point>(), OnDataSourceChanged)
            );

        public List<Point> DataSource
        {
            get
            {
                return (List<Point>)GetValue(DataSourceProperty);
            }
            set
            {
                SetValue(DataSourceProperty, value);
            }
        }
        private static void OnDataSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Graph gr = (Graph)d;
            gr.UpdateUIRepresentation();
            // Raised so that autoscaling rescales the view when the graphs move
            gr.OnContentBoundsChanged();
        }

        // Recomputes the data for the viewport
        // Abstract: the derived classes implement it
        protected abstract void UpdateUIRepresentation();

        protected override void ViewportChanged(object sender, EventArgs e)
        {
            UpdateUIRepresentation();
        }
        // Autoscaling
        public override Rect GetContentBounds()
        {
            // The viewport is made from the result and applies autoscaling to the UI
            return Rect.Union(BoundsHelper.GetViewportBounds(DataSource), base.GetContentBounds());
        }
    }
}
