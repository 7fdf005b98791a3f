/*
 * Base class for elements drawn in the central graph area. When attached they register with the
 * Mediator, and they report their data bounds and bound changes for autoscaling.
 */
using System;
using System.Windows;

namespace WTutor1D.PresentationLayer.GraphLib.Common
{
    public abstract class CentralElement : BasePlotterElement
    {
        public virtual Rect GetContentBounds()
        {
            return Rect.Empty;
        }
        public event EventHandler ContentBoundsChanged;
        protected override void OnMediatorAttached()
        {
            base.OnMediatorAttached();
            Mediator.RegisterElement(this);
        }
        protected virtual void OnContentBoundsChanged()
        {
            ContentBoundsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
