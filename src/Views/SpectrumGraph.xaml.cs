using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using Admx1001GUI.ViewModel;


namespace Admx1001GUI.Views
{
    /// <summary>
    /// Interaction logic for SpectrumGraph.xaml
    /// </summary>
    public partial class SpectrumGraph : UserControl
    {
        public SpectrumGraph()
        {
            InitializeComponent();
            // The event is static, so every loaded SpectrumGraph instance reacts to the same range
            // change. The handler is detached on unload, so a removed graph is not kept alive.
            Loaded += (sender, e) => SpectrumGraphViewModel.AxisRangeChanged += Vm_AxisRangeChanged;
            Unloaded += (sender, e) => SpectrumGraphViewModel.AxisRangeChanged -= Vm_AxisRangeChanged;
        }
        private void Vm_AxisRangeChanged(object sender, SpectrumGraphViewModel.AxisRangeChangedArgs e)
        {
            // True holds both axes at their current range; false makes them refit to the plotted
            // data.
            if (e.axisRange== true)
            {
                xAxis.Adjuster = RangeAdjuster.None;
                yAxis.Adjuster = RangeAdjuster.None;
            }
            else
            {
                xAxis.Adjuster = RangeAdjuster.FitExactly;
                yAxis.Adjuster = RangeAdjuster.FitExactly;
            }
        }

    }
}
