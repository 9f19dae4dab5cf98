// Starts the mail stand-in: dotnet run --project stubs/Correo -- [port, default 2525] [folder, default correo]
var puerto = args.Length > 0 ? int.Parse(args[0]) : 2525;
var carpeta = Path.GetFullPath(args.Length > 1 ? args[1] : "correo");
Console.WriteLine($"Correo: SMTP en 127.0.0.1:{puerto}, mensajes en {carpeta}");
await Correo.ServidorCorreo.IniciarAsync(puerto, carpeta, CancellationToken.None);
