// Stand-in for the avatar site's share and download addresses, which cannot be reached from here: HTTPS on a port of
// this machine, with a self-signed certificate for localhost and the storefront's host names, written as PEM to a
// file that a client can be told to trust (SSL_CERT_FILE). From a folder of images NAME.jpg it serves
// /imageshare/NAME and /imagedownload/NAME (the avatar's JSON) and /avatars/NAME.jpg (the image).
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Storefront
{
    public static class Storefront
    {
        static readonly string[] hostNames = { "localhost", "avatar.storefront.example", "storefront-avatar-web.example", "storefront-avatar-web-prod.example" };

        public static void Main(string[] args)
        {
            string Option(string name, string fallback) => args.SkipWhile(a => a != name).Skip(1).FirstOrDefault() ?? fallback;
            var app = Start(Option("--images", "."), int.Parse(Option("--port", "8443")), Option("--cert", "storefront.pem"));
            Console.WriteLine($"serving {Path.GetFullPath(Option("--images", "."))} on {app.Urls.First()}, certificate in {Path.GetFullPath(Option("--cert", "storefront.pem"))}");
            app.WaitForShutdown();
        }

        public static WebApplication Start(string images, int port, string certificateFile)
        {
            var certificate = Certificate();
            File.WriteAllText(certificateFile, certificate.ExportCertificatePem());
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(kestrel => kestrel.Listen(IPAddress.Loopback, port, listen => listen.UseHttps(certificate)));
            var app = builder.Build();
            app.MapGet("/imageshare/{name}", (string name, HttpRequest request) => Avatar(images, name, request));
            app.MapGet("/imagedownload/{name}", (string name, HttpRequest request) => Avatar(images, name, request));
            app.MapGet("/avatars/{file}", (string file) =>
                File.Exists(Path.Combine(images, Path.GetFileName(file))) ? Results.File(Path.GetFullPath(Path.Combine(images, Path.GetFileName(file))), "image/jpeg") : Results.NotFound());
            app.Start();
            return app;
        }

        // The site answers with the image's address on its own host, over plain http.
        static IResult Avatar(string images, string name, HttpRequest request) =>
            File.Exists(Path.Combine(images, Path.GetFileName(name) + ".jpg"))
                ? Results.Json(new { avatarId = name, avatarUrl = $"http://{request.Host}/avatars/{name}.jpg", avatarName = name })
                : Results.NotFound();

        static X509Certificate2 Certificate()
        {
            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=" + hostNames[0], key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var names = new SubjectAlternativeNameBuilder();
            foreach (var name in hostNames) names.AddDnsName(name);
            request.CertificateExtensions.Add(names.Build());
            request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
            using var certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
            return X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
        }
    }
}
