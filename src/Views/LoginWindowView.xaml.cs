/*
 * Login dialog whose PasswordBox handler copies the typed password into the view model and shows
 * tbPassword only while the password is empty.
 */
using System.Windows;
using System.Windows.Threading;

namespace NET.Views;

public partial class LoginWindowView : Window
{
    public LoginWindowView()
    {
        InitializeComponent();
    }

    private void PasswordBox_PasswordChanged(object sender, System.EventArgs e)
    {
        // The dynamic call resolves Password at run time, so a DataContext without that property
        // throws.
        dynamic? viewModel = DataContext;
        if (viewModel != null)
        {
            viewModel.Password = ((System.Windows.Controls.PasswordBox)sender).Password;
            tbPassword.Visibility = viewModel.Password.Length > 0
                ? Visibility.Hidden
                : Visibility.Visible;
        }
    }
}
