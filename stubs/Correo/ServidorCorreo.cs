// Stand-in for the SMTP server that sends the ticket e-mail: STARTTLS and AUTH over the SmtpServer
// package, any credentials accepted; every message received is kept as an .eml file.
using System.Buffers;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SmtpServer;
using SmtpServer.Authentication;
using SmtpServer.ComponentModel;
using SmtpServer.Protocol;
using SmtpServer.Storage;

namespace Correo;

public static class ServidorCorreo
{
    /// <summary>
    /// Starts the SMTP server on 127.0.0.1:puerto, saving each received message as an .eml file in
    /// carpeta; trusts its certificate for this user. Runs until the token is cancelled.
    /// </summary>
    public static Task IniciarAsync(int puerto, string carpeta, CancellationToken cancelacion)
    {
        Directory.CreateDirectory(carpeta);
        var certificado = Certificado(Path.Combine(carpeta, "certificado.pfx"));
        using (var raiz = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
        {
            raiz.Open(OpenFlags.ReadWrite);
            raiz.Add(X509CertificateLoader.LoadCertificate(certificado.RawData));
        }
        var opciones = new SmtpServerOptionsBuilder()
            .ServerName("localhost")
            .Endpoint(e => e.Endpoint(new IPEndPoint(IPAddress.Loopback, puerto)).Certificate(certificado).AuthenticationRequired())
            .Build();
        var servicios = new ServiceProvider();
        servicios.Add(new Buzon(carpeta));
        servicios.Add(new DelegatingUserAuthenticator((usuario, contrasena) => true));
        return new SmtpServer.SmtpServer(opciones, servicios).StartAsync(cancelacion);
    }

    // Self-signed for 127.0.0.1 and localhost, made on first start and reused after. Its subject is
    // unique: on Linux a trusted certificate of the same subject (an older folder's, or ssl-cert's
    // snakeoil "CN=localhost") would shadow it and the chain would fail.
    static X509Certificate2 Certificado(string archivo)
    {
        if (!File.Exists(archivo))
        {
            using var clave = RSA.Create(2048);
            var solicitud = new CertificateRequest($"CN=Correo {Guid.NewGuid():N}", clave, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var nombres = new SubjectAlternativeNameBuilder();
            nombres.AddIpAddress(IPAddress.Loopback);
            nombres.AddDnsName("localhost");
            solicitud.CertificateExtensions.Add(nombres.Build());
            solicitud.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension([new Oid("1.3.6.1.5.5.7.3.1")], false));
            using var nuevo = solicitud.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(10));
            File.WriteAllBytes(archivo, nuevo.Export(X509ContentType.Pfx));
        }
        return X509CertificateLoader.LoadPkcs12FromFile(archivo, null);
    }

    class Buzon(string carpeta) : MessageStore
    {
        public override async Task<SmtpResponse> SaveAsync(ISessionContext contexto, IMessageTransaction transaccion, ReadOnlySequence<byte> mensaje, CancellationToken cancelacion)
        {
            await using var archivo = File.Create(Path.Combine(carpeta, $"{DateTime.Now:yyyyMMdd-HHmmss}-{Guid.NewGuid():N}.eml"));
            foreach (var parte in mensaje)
                await archivo.WriteAsync(parte, cancelacion);
            return SmtpResponse.Ok;
        }
    }
}
