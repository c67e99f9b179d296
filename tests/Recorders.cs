using NET.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace NET.Tests;

/// <summary>
/// Keeps the dialogs that would be shown, since MessageBox does not run here.
/// </summary>
public class RecordingDialogService : IDialogService
{
    public List<string> Messages { get; } = new List<string>();

    public void DisplayMessage(string message) => Messages.Add("info: " + message);
    public void DisplayErrorMessage(string message) => Messages.Add("error: " + message);
    public void DisplayWarningMessage(string message) => Messages.Add("warning: " + message);
}

/// <summary>
/// Answers one request at a time on localhost and hands back what it received.
/// </summary>
public sealed class RecordingServer : IDisposable
{
    private readonly HttpListener _listener = new HttpListener();
    public Uri Uri { get; } = new Uri("http://localhost:5081/");

    public RecordingServer()
    {
        _listener.Prefixes.Add(Uri.ToString());
        _listener.Start();
    }

    public async Task<(HttpListenerRequest Request, string Body)> AnswerAsync(int status, string json)
    {
        HttpListenerContext context = await _listener.GetContextAsync();
        string body = await new StreamReader(context.Request.InputStream).ReadToEndAsync();
        context.Response.StatusCode = status;
        await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(json));
        context.Response.Close();
        return (context.Request, body);
    }

    public void Dispose() => _listener.Close();
}
