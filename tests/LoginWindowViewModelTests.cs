/*
 * Drives LoginWindowViewModel through its commands with a real APIService and a dialog recorder,
 * covering login, logout, a rejected password, an empty field and skipping. xUnit builds a fresh
 * instance per test, so the view model, the client and the recorded messages never carry over.
 * Because login completes asynchronously, tests await a condition instead of asserting right after
 * Execute.
 */
using NET.Providers;
using NET.Services;
using NET.ViewModels;
using System;
using System.Net;
using System.Threading.Tasks;
using Xunit;
using static NET.Tests.StandInServerFixture;

namespace NET.Tests;

[Collection("StandIn")]
public class LoginWindowViewModelTests
{
    private readonly APIService _apiService = new APIService();
    private readonly RecordingDialogService _dialogService = new RecordingDialogService();
    private readonly LoginWindowViewModel _viewModel;

    public LoginWindowViewModelTests()
    {
        _viewModel = new LoginWindowViewModel(_apiService, _dialogService, new ConfigProvider());
    }

    /// <summary>
    /// Sends a throwaway GET through the same APIService the view model uses, so the Authorization
    /// header the server sees is exactly what the shared client now adds. A null result means no
    /// header is sent.
    /// </summary>
    private async Task<string?> SentAuthorization()
    {
        using RecordingServer server = new RecordingServer();
        Task<(HttpListenerRequest Request, string Body)> received = server.AnswerAsync(200, "{}");
        await _apiService.GetAsync<object>(server.Uri);
        return (await received).Request.Headers["Authorization"];
    }

    [Fact]
    public async Task GoodUserSignsInAndTheTokenIsSentUntilLogout()
    {
        bool loggedIn = false;
        bool loggedOut = false;
        _viewModel.UserLoginEvent += (sender, e) => loggedIn = true;
        _viewModel.UserLogoutEvent += (sender, e) => loggedOut = true;
        _viewModel.Username = User;
        _viewModel.Password = Password;

        _viewModel.LoginCommand.Execute(null);
        await Eventually(() => loggedIn);

        Assert.True(_viewModel.IsLoggedIn);
        Assert.Empty(_dialogService.Messages);
        Assert.Matches("^Bearer .+", await SentAuthorization());

        bool usernameCleared = false;
        // The handler is subscribed only after login, so only the logout's clearing of Username
        // can set the flag.
        _viewModel.PropertyChanged += (sender, e) => usernameCleared |= e.PropertyName == nameof(_viewModel.Username);
        _viewModel.LogoutCommand.Execute(null);

        Assert.True(loggedOut);
        Assert.True(usernameCleared);
        Assert.False(_viewModel.IsLoggedIn);
        Assert.Null(await SentAuthorization());
    }

    [Fact]
    public async Task WrongPasswordShowsTheServersErrorAndStaysLoggedOut()
    {
        bool loggedIn = false;
        _viewModel.UserLoginEvent += (sender, e) => loggedIn = true;
        _viewModel.Username = User;
        _viewModel.Password = "wrong";

        _viewModel.LoginCommand.Execute(null);
        // Checked straight after Execute: the button is expected to be disabled while the request
        // is pending, and enabled again once the failure is handled.
        Assert.False(_viewModel.IsButtonEnabled);
        await Eventually(() => _viewModel.IsButtonEnabled);

        string error = Assert.Single(_dialogService.Messages);
        // The server's 400 reply reaches the dialog through ApiResponse's "status reason: body"
        // text, so both the code and the server's own wording appear.
        Assert.StartsWith("error: 400", error);
        Assert.Contains("invalid username or password", error);
        Assert.False(_viewModel.IsLoggedIn);
        Assert.False(loggedIn);
    }

    [Fact]
    public void EmptyFieldShowsTheWarning()
    {
        _viewModel.Username = User;

        // Only Username is set, so Password stays empty and the command is expected to warn and
        // leave the button enabled.
        _viewModel.LoginCommand.Execute(null);

        Assert.Equal("warning: Username/Password cannot be empty!", Assert.Single(_dialogService.Messages));
        Assert.True(_viewModel.IsButtonEnabled);
        Assert.False(_viewModel.IsLoggedIn);
    }

    [Fact]
    public void SkipRaisesItsEvent()
    {
        bool skipped = false;
        _viewModel.SkipUserLoginEvent += (sender, e) => skipped = true;

        _viewModel.SkipLoginCommand.Execute(null);

        Assert.True(skipped);
        Assert.False(_viewModel.IsLoggedIn);
    }
}
