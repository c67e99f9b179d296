/*
 * Shows a modal message box with an OK button, one method per severity. Only the caption and icon
 * differ, and each call blocks until the box is dismissed.
 */
using NET.Common.Interfaces;
using System.Windows;

namespace NET.Services;

public class DialogService : IDialogService
{
    public void DisplayMessage(string message)
    {
        MessageBox.Show(message, "Information", MessageBoxButton.OK, MessageBoxImage.Information);
    }

    public void DisplayErrorMessage(string message)
    {
        MessageBox.Show(message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
    }

    public void DisplayWarningMessage(string message)
    {
        MessageBox.Show(message, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
    }
}
