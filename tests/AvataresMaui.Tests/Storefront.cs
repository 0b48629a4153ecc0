using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Builder;

namespace AvataresMaui.Tests;

// The storefront stand-in on a free port of this machine, serving cat.jpg, with its certificate trusted by this
// process (the user's root store) while it runs.
public sealed class Storefront : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory("storefront").FullName;
    readonly WebApplication site;
    readonly X509Certificate2 certificate;

    public Storefront()
    {
        Image = Path.Combine(folder, "cat.jpg");
        File.WriteAllBytes(Image, Guid.NewGuid().ToByteArray());
        site = global::Storefront.Storefront.Start(folder, 0, Path.Combine(folder, "storefront.pem"));
        certificate = X509CertificateLoader.LoadCertificateFromFile(Path.Combine(folder, "storefront.pem"));
        using var roots = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
        roots.Open(OpenFlags.ReadWrite);
        roots.Add(certificate);
        Address = "https://avatar.storefront.example:" + new Uri(site.Urls.First()).Port;
    }

    public string Address { get; }

    public string Image { get; }

    public void Dispose()
    {
        using var roots = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
        roots.Open(OpenFlags.ReadWrite);
        roots.Remove(certificate);
        site.DisposeAsync().AsTask().Wait();
        Directory.Delete(folder, true);
    }
}
