/*
 * Base class for plotter children. Its content is a Grid holding a Canvas that derived classes
 * draw into, and it stays detached until the plotter hands it a Mediator.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace WTutor1D.PresentationLayer.GraphLib.Common
{
    public abstract class BasePlotterElement : ContentControl, IPlotterElement
    {


        public BasePlotterElement()
        {
            Content = _elementPanel;
            _elementPanel.Children.Add(_drawingCanvas);

        }

        private Mediator _mediator;
        public Mediator Mediator
        {
            get
            {
                return _mediator;
            }
        }
        protected readonly Grid _elementPanel = new Grid();
        protected readonly Canvas _drawingCanvas = new Canvas();
        // The viewport's event calls ViewportChanged
        protected virtual void ViewportChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Mediator is null until this method runs. OnMediatorAttached then subscribes to
        /// ViewportChanged, so overrides must call the base method to keep receiving viewport
        /// updates.
        /// </summary>
        public void GiveMeMediator(Mediator med)
        {
            _mediator = med;
            OnMediatorAttached();
        }
        //like window load event
        protected virtual void OnMediatorAttached()
        {
            Mediator.ViewportChanged += ViewportChanged;
        }
    }
}
