// Stand-in for the identity provider and the lab runtime server, which cannot be had here.
// It grants tokens to the users given in its configuration (Users:NAME=PASSWORD) and relays
// every JSON body posted to /events/{name} as hub message {name} to all connected clients.
using System.Security.Cryptography;
using System.Text.Json;
using Microsoft.AspNetCore.SignalR;

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
builder.Services.AddSignalR();
WebApplication app = builder.Build();
IConfiguration config = app.Configuration;

app.MapPost("/authorization/token", async (HttpRequest request) =>
{
    if (!request.HasFormContentType)
    {
        return Results.BadRequest(new { error = "a form body is required" });
    }
    IFormCollection form = await request.ReadFormAsync();
    foreach (string field in new[] { "grant_type", "username", "password", "client_id", "client_secret" })
    {
        if (string.IsNullOrEmpty(form[field]))
        {
            return Results.BadRequest(new { error = $"{field} is missing" });
        }
    }
    if (form["grant_type"] != "password")
    {
        return Results.BadRequest(new { error = "grant_type must be password" });
    }
    if (form["client_id"] != config["ClientId"] || form["client_secret"] != config["ClientSecret"])
    {
        return Results.BadRequest(new { error = "invalid client_id or client_secret" });
    }
    if (config[$"Users:{form["username"]}"] is not string password || password != form["password"])
    {
        return Results.BadRequest(new { error = "invalid username or password" });
    }
    return Results.Ok(new { access_token = Convert.ToHexString(RandomNumberGenerator.GetBytes(32)), token_type = "Bearer" });
});

app.MapHub<RuntimeHub>("/runtimehub");

app.MapPost("/events/{name}", async (string name, JsonElement body, IHubContext<RuntimeHub> hub) =>
{
    await hub.Clients.All.SendAsync(name, body);
    return Results.Ok();
});

app.Run();

internal class RuntimeHub : Hub
{
}
