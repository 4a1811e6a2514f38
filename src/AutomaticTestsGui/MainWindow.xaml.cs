/*
 * Builds the window from its markup, then makes a new MainWindowViewModel the data context that
 * its bindings read from.
 */
namespace JaldeMex.Automation.SoMachineBasic.AutomaticTestsGui
{
    using ViewModel;

    public partial class MainWindow
    {
        readonly MainWindowViewModel _mainWindowViewModel;

        public MainWindow()
        {
            InitializeComponent();
            _mainWindowViewModel = new MainWindowViewModel();
            DataContext = _mainWindowViewModel;
        }
    }
}
