// Plain stand-in for the graph controls: a graph is a renderer and is not rebuilt, so it holds
// its axes and data source and draws nothing.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.ni.com/controls/2009/xaml/presentation", "NationalInstruments.Controls")]

namespace NationalInstruments.Controls
{
    public enum RangeAdjuster
    {
        None,
        FitExactly
    }

    public enum RangeScaleKind
    {
        Linear,
        LogarithmBaseE
    }

    /// <summary>
    /// The axes are the graph's children, so that their bindings see its DataContext.
    /// </summary>
    public class Graph : Grid
    {
        /// <summary>
        /// The data source is only stored here and nothing is plotted from it, whereas the graph
        /// controls draw their plots from it.
        /// </summary>
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register("DataSource", typeof(object), typeof(Graph));

        public object DataSource
        {
            get { return GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        public UIElementCollection Axes
        {
            get { return Children; }
        }
    }

    public class AxisDouble : FrameworkElement
    {
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(AxisDouble));
        public static readonly DependencyProperty AdjusterProperty = DependencyProperty.Register("Adjuster", typeof(RangeAdjuster), typeof(AxisDouble));
        public static readonly DependencyProperty ScaleKindProperty = DependencyProperty.Register("ScaleKind", typeof(RangeScaleKind), typeof(AxisDouble));
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(object), typeof(AxisDouble));

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        public RangeAdjuster Adjuster
        {
            get { return (RangeAdjuster)GetValue(AdjusterProperty); }
            set { SetValue(AdjusterProperty, value); }
        }

        public RangeScaleKind ScaleKind
        {
            get { return (RangeScaleKind)GetValue(ScaleKindProperty); }
            set { SetValue(ScaleKindProperty, value); }
        }

        public object Label
        {
            get { return GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }
    }
}
