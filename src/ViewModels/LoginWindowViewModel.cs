/*
 * Holds the login form state and turns the login, logout and skip commands into events that the
 * window handles. Login posts the credentials and client settings as a form to the identity
 * provider's token endpoint. It then stores the returned access token in the API service and
 * raises UserLoginEvent. Logout clears the token and username and raises UserLogoutEvent. Each
 * setter raises PropertyChanged so the bound view updates.
 */
using NET.Common;
using NET.Common.Interfaces;
using NET.Models;
using NET.Providers;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NET.ViewModels;

public class LoginWindowViewModel : BaseViewModel
{
    private string _password;
    private string _username;
    private bool _isLoggedIn;
    /// <summary>
    /// Starts true and is false while a login attempt is running.
    /// </summary>
    private bool _isButtonEnabled;
    private readonly IAPIService _APIService;
    private readonly IDialogService _dialogService;
    private readonly ConfigProvider _configProvider;

    public string Password
    {
        get => _password;
        set
        {
            _password = value;
            OnPropertyChanged(nameof(Password));
        }
    }

    public string Username
    {
        get => _username;
        set
        {
            _username = value;
            OnPropertyChanged(nameof(Username));
        }
    }
    public bool IsLoggedIn
    {
        get => _isLoggedIn;
        set
        {
            _isLoggedIn = value;
            OnPropertyChanged(nameof(IsLoggedIn));
        }
    }
    public bool IsButtonEnabled
    {
        get => _isButtonEnabled;
        set
        {
            _isButtonEnabled = value;
            OnPropertyChanged(nameof(IsButtonEnabled));
        }
    }
    public event EventHandler? SkipUserLoginEvent;
    public event EventHandler? UserLoginEvent;
    public event EventHandler? UserLogoutEvent;

    public ICommand LoginCommand { get; }
    public ICommand LogoutCommand { get; }
    public ICommand SkipLoginCommand { get; }

    public LoginWindowViewModel(IAPIService APIService, IDialogService dialogService, ConfigProvider configProvider)
    {
        _APIService = APIService;
        _dialogService = dialogService;
        _configProvider = configProvider;
        _password = string.Empty;
        _username = string.Empty;
        _isButtonEnabled = true;
        SkipLoginCommand = new RelayCommand(SkipUserLoginCommandHandler);
        LoginCommand = new RelayCommand(UserLoginCommandHandler);
        LogoutCommand = new RelayCommand(UserLogoutCommandHandler);
    }
    /// <summary>
    /// Resets the token, username and logged-in flag before raising UserLogoutEvent, which the main
    /// window answers by showing the login dialog again.
    /// </summary>
    private void UserLogoutCommandHandler()
    {
        _APIService.SetAccessToken(string.Empty);
        Username = string.Empty;
        IsLoggedIn = false;
        UserLogoutEvent?.Invoke(this, EventArgs.Empty);
    }
    /// <summary>
    /// Disables the button, then either requests a token or warns that a field is empty, and sets
    /// the button back to true at the end. After ConfigureAwait(false) the rest may run off the UI
    /// thread, so UserLoginEvent handlers must marshal UI work themselves.
    /// </summary>
    private async Task UserLoginCommandHandler()
    {
        IsButtonEnabled = false;
        if (!string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password))
        {
            TokenResponse? tokenResponse = await GetAccessTokenAsync().ConfigureAwait(false);
            // A null result means the request failed and any error message was already shown, so
            // the user stays logged out.
            if (tokenResponse is not null)
            {
                _APIService.SetAccessToken(tokenResponse.AccessToken);
                IsLoggedIn = true;
                UserLoginEvent?.Invoke(this, EventArgs.Empty);
            }
        }
        else
        {
            _dialogService.DisplayWarningMessage("Username/Password cannot be empty!");
        }
        IsButtonEnabled = true;
    }
    private void SkipUserLoginCommandHandler()
    {
        // Raises the event without setting any token, so the main window closes the dialog and
        // continues without credentials.
        SkipUserLoginEvent?.Invoke(this, EventArgs.Empty);

    }
    /// <summary>
    /// Sends the credentials with grant_type, client_id and client_secret as a URL-encoded form,
    /// the shape of an OAuth 2.0 token request. The form body is disposed when the method returns.
    /// </summary>
    private async Task<TokenResponse?> GetAccessTokenAsync()
    {
        using FormUrlEncodedContent body = new(new[] {
            new KeyValuePair<string, string>("grant_type", _configProvider.GrantType),
            new KeyValuePair<string, string>("username", _username),
            new KeyValuePair<string, string>("password", _password),
            new KeyValuePair<string, string>("client_id", _configProvider.ClientId),
            new KeyValuePair<string, string>("client_secret", _configProvider.ClientSecret)
        });
        // The path is appended directly to the configured base URL, so that URL needs a trailing
        // slash: a base ending in /id/ gives /id/authorization/token.
        ApiResponse<TokenResponse> tokenResponseApi = await _APIService
            .PostAsync<TokenResponse>(new Uri(_configProvider.VenusIDPURL + "authorization/token"), body, null)
            .ConfigureAwait(false);
        // Data is returned only when it is present and the call succeeded. Otherwise any supplied
        // error message is shown and null is returned.
        if (tokenResponseApi.Data is not null && tokenResponseApi.IsSuccess)
        {
            return tokenResponseApi.Data;
        }
        if (!string.IsNullOrEmpty(tokenResponseApi.ErrorMessage))
        {
            _dialogService.DisplayErrorMessage(tokenResponseApi.ErrorMessage);
        }
        return null;
    }
}
