// Stand-in for the game's account server (not the real one): listens on 127.0.0.1 at the port it is
// given, prints each form posted to it (fields, and file fields such as "sendEmail") and answers 200
// with a short text.
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class AccountServer
{
	public static WebApplication Start(int port, TextWriter log)
	{
		WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
		builder.Logging.ClearProviders();
		builder.WebHost.UseUrls("http://127.0.0.1:" + port);
		WebApplication app = builder.Build();
		app.MapPost("/{**path}", async (HttpRequest request) => {
			IFormCollection form = await request.ReadFormAsync();
			lock (log) {
				log.WriteLine("POST " + request.Path);
				foreach (var field in form) log.WriteLine("  " + field.Key + " = " + field.Value);
				foreach (IFormFile file in form.Files)
					using (StreamReader reader = new StreamReader(file.OpenReadStream()))
						log.WriteLine("  " + file.Name + " (file) = " + reader.ReadToEnd());
				log.Flush();
			}
			return "Cadastro recebido.";
		});
		app.Start();
		return app;
	}

	public static void Main(string[] args)
	{
		WebApplication app = Start(args.Length > 0 ? int.Parse(args[0]) : 5080, System.Console.Out);
		System.Console.WriteLine("Account server stand-in on http://127.0.0.1:" + (args.Length > 0 ? args[0] : "5080") + "/");
		app.WaitForShutdown();
	}
}
