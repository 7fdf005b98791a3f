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
            // Вызыввает, когда графики будут перемещаться и тогда автомасштабирование будет совершать масштабирование
            gr.OnContentBoundsChanged();
        }

        // Перерассчитывает данные с учетом транспорта
        //абстратный. должен иметь в классах потомках
        protected abstract void UpdateUIRepresentation();

        protected override void ViewportChanged(object sender, EventArgs e)
        {
            UpdateUIRepresentation();
        }
        // Автомасштабирование
        public override Rect GetContentBounds()
        {
            // На выходе создает вьюпорт и применяет автомаштабирование к UI
            return Rect.Union(BoundsHelper.GetViewportBounds(DataSource), base.GetContentBounds());
        }
    }
}
