// Starts the stand-in for the sales and tickets servers (see ServidorVentas) on the address given.
await Servidor.ServidorVentas.Crear(args.Length > 0 ? args[0] : "http://127.0.0.1:5080").RunAsync();
