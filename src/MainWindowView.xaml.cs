using NET.ViewModels;
using System.Windows;

namespace NET;

public partial class MainWindowView : Window
{
    private readonly MainWindowViewModel _viewModel;

    public MainWindowView(MainWindowViewModel mainWindowViewModel)
    {
        InitializeComponent();
        _viewModel = mainWindowViewModel;
        DataContext = _viewModel;
        Loaded += MainWindowView_Loaded;
    }

    private async void MainWindowView_Loaded(object sender, RoutedEventArgs e)
    {
        // Nothing follows this await, so continuing off the UI thread touches no controls.
        await _viewModel.InitializeAsync().ConfigureAwait(false);
    }
}
