/*
 * Base class for elements placed beside the graph area; the fixed Placement decides which panel
 * the Mediator adds them to when they are attached.
 */
namespace WTutor1D.PresentationLayer.GraphLib.Common
{
    public abstract class SideElement : BasePlotterElement
    {
        public SideElement(Placement placement)
        {
            Placement = placement;
        }
        public Placement Placement { get; }

        protected override void OnMediatorAttached()
        {
            base.OnMediatorAttached();
            Mediator.RegisterElement(this);
        }
    }
}
