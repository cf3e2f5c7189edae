// Stand-in for the game's web hosts (a game's server is not rebuilt): the score list, the songs,
// the published version and the licence checks, answered by the end of the path from the lists in
// data/. The game reaches it through the http_proxy setting. Usage: WebServer PORT [SECRET]
using System;
using System.IO;
using Microsoft.Extensions.Hosting;

int port = int.Parse(args[0]);
string secret = args.Length > 1 ? args[1] : "YOUR_SECRET_KEY";
WebServer.Start(port, Path.Combine(AppContext.BaseDirectory, "data"), secret).WaitForShutdown();
