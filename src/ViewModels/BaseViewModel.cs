/*
 * Base view model that raises PropertyChanged; with no argument, OnPropertyChanged reports the
 * calling member's name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NET.ViewModels;

public class BaseViewModel : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string? name = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
