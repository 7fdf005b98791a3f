namespace WTutor1D.PresentationLayer.GraphLib.Common
{
    public interface IPlotterElement
    {
        // The plotter hands its mediator to each element added to its children.
        void GiveMeMediator(Mediator mediator);
    }
}
