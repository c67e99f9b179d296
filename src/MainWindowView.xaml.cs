/*
 * Main window that binds to its view model and drives the login flow. On load it shows the login
 * dialog modally and only then initializes the view model. Login or skip events close the dialog,
 * and logout opens a new one.
 */
using NET.ViewModels;
using NET.Views;
using System;
using System.Windows;

namespace NET;

public partial class MainWindowView : Window
{
    private readonly MainWindowViewModel _viewModel;
    /// <summary>
    /// Holds the most recent login dialog so the close handler can reach it; each call to
    /// ShowLoginWindow replaces it.
    /// </summary>
    private LoginWindowView? _loginWindowView;

    public MainWindowView(MainWindowViewModel mainWindowViewModel)
    {
        InitializeComponent();
        _viewModel = mainWindowViewModel;
        DataContext = _viewModel;
        Loaded += MainWindowView_Loaded;
        _viewModel.LoginWindowViewModel.UserLoginEvent += CloseLoginWindow;
        _viewModel.LoginWindowViewModel.SkipUserLoginEvent += CloseLoginWindow;
        _viewModel.LoginWindowViewModel.UserLogoutEvent += (sender, e) => ShowLoginWindow();
    }

    private async void MainWindowView_Loaded(object sender, RoutedEventArgs e)
    {
        // ShowDialog blocks until the dialog closes, so InitializeAsync starts only after login or
        // skip.
        ShowLoginWindow();
        await _viewModel.InitializeAsync().ConfigureAwait(false);
    }

    private void ShowLoginWindow()
    {
        _loginWindowView = new LoginWindowView { Owner = this, DataContext = _viewModel.LoginWindowViewModel };
        _loginWindowView.ShowDialog();
    }

    private void CloseLoginWindow(object? sender, EventArgs e)
    {
        // The login event is raised off the UI thread.
        Dispatcher.Invoke(() => _loginWindowView?.Close());
    }
}
