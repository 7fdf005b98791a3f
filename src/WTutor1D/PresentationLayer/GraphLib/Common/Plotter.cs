/*
 * WPF control that hosts the chart. It loads its style and template from a resource dictionary,
 * gives the shared Mediator to each element added to Children, and on request places elements into
 * the named panels of its template.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace WTutor1D.PresentationLayer.GraphLib.Common
{
    /// <summary>
    /// The loaded template must contain Grids with these names, because AddToTemplateElement looks
    /// them up by name. Children is the XAML content property.
    /// </summary>
    [TemplatePart(Name = "PART_BottomPanel", Type = typeof(Grid))]
    [TemplatePart(Name = "PART_LeftPanel", Type = typeof(Grid))]
    [TemplatePart(Name = "PART_GraphPanel", Type = typeof(Grid))]
    [TemplatePart(Name = "PART_PlotterGrid", Type = typeof(Grid))]
    [ContentProperty("Children")]

    public class Plotter : ContentControl
    {

        private readonly Mediator _mediator;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

        public ObservableCollection<IPlotterElement> Children
        {
            get { return children; }
        }

        private readonly ObservableCollection<IPlotterElement> children = new ObservableCollection<IPlotterElement>();

        public Plotter()
        {
            _mediator = new Mediator(this);

            var dictionary = new ResourceDictionary()
            {
                Source = new Uri(@"/WTutor1D;component/Charting/Common/PlotterStyle.xaml", UriKind.Relative),
            };
            Style = (Style)dictionary["defaultPlotterStyle"];
            Template = (ControlTemplate)dictionary["defaultPlotterTemplate"];
            // Applying the template here means the panels can be found as soon as children are
            // added, before the control is loaded.
            ApplyTemplate();

            // Subscription to the collection's elements
            children.CollectionChanged += Children_CollectionChanged;
        }
        private void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions are handled: each new element receives the Mediator and registers
            // itself from there. Removing an element does not detach it.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var i in e.NewItems)
                {
                    ((IPlotterElement)i).GiveMeMediator(_mediator);
                }
            }
        }
        public void AddToLeft(UIElement element)
        {
            AddToTemplateElement("PART_LeftPanel", element);
        }

        // A shortcut for access
        public void AddToBottom(UIElement element)
        {
            AddToTemplateElement("PART_BottomPanel", element);
        }

        public void AddToViewport(UIElement element)
        {
            AddToTemplateElement("PART_GraphPanel", element);
        }
        private void AddToTemplateElement(string templateName, UIElement element)
        {
            // The named part must exist in the applied template and must be a Panel.
            Panel panel = (Panel)Template.FindName(templateName, this);
            panel.Children.Add(element);
        }

    }
}
