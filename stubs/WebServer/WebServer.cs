// Stand-in for the game's web hosts: see Program.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class WebServer
{
    /// <summary>Serves the lists of the folder on 127.0.0.1 at this port. A score is added only
    /// when its hash is the MD5 of name, score and the secret; a licence check always gets an
    /// empty answer, a refusal.</summary>
    public static WebApplication Start(int port, string folder, string secret)
    {
        WebApplicationBuilder builder = WebApplication.CreateBuilder();
        builder.Logging.ClearProviders();
        WebApplication app = builder.Build();
        app.Urls.Add($"http://127.0.0.1:{port}");
        List<(string name, int score)> scores = File.ReadAllLines(Path.Combine(folder, "scores.txt"))
            .Select(line => line.Split(' ')).Select(parts => (parts[0], int.Parse(parts[1]))).ToList();
        app.Run(context =>
        {
            string path = context.Request.Path.Value;
            if (path.Contains("/registration/")) return context.Response.WriteAsync(string.Empty);
            if (path.EndsWith("display.php"))
            {
                lock (scores) return context.Response.WriteAsync(string.Concat(scores.OrderByDescending(s => s.score).Select(s => $"{s.name} {s.score}\n")));
            }
            if (path.EndsWith("addscore.php"))
            {
                string name = context.Request.Query["name"], score = context.Request.Query["score"];
                string hash = Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(name + score + secret)));
                if (hash != context.Request.Query["hash"] || !int.TryParse(score, out int points))
                {
                    context.Response.StatusCode = 403;
                    return context.Response.WriteAsync("Bad hash");
                }
                lock (scores) scores.Add((name.Replace(' ', '_'), points));
                return context.Response.WriteAsync(string.Empty);
            }
            foreach (string file in new[] { "url.txt", "songs.txt", "version.txt" })
            {
                if (path.EndsWith(file)) return context.Response.WriteAsync(File.ReadAllText(Path.Combine(folder, file)));
            }
            if (path.EndsWith(".ogg")) return context.Response.Body.WriteAsync(new byte[0]).AsTask();
            context.Response.StatusCode = 404;
            return context.Response.WriteAsync("Not found");
        });
        app.Start();
        return app;
    }
}
