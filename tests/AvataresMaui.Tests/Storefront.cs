using System.Diagnostics;
using Microsoft.AspNetCore.Builder;

namespace AvataresMaui.Tests;

// The storefront stand-in on a free port of this machine, serving Cat.jpg. Its certificate is trusted only by a device
// runner started in a process of its own with SSL_CERT_FILE naming it, as the README starts the runner.
public sealed class Storefront : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory("storefront").FullName;
    readonly string certificateFile;
    readonly WebApplication site;

    public Storefront()
    {
        Image = Path.Combine(folder, "Cat.jpg");
        File.WriteAllBytes(Image, Guid.NewGuid().ToByteArray());
        certificateFile = Path.Combine(folder, "storefront.pem");
        site = global::Storefront.Storefront.Start(folder, 0, certificateFile);
        Address = "https://avatar.storefront.example:" + new Uri(site.Urls.First()).Port;
    }

    public string Address { get; }

    public string Image { get; }

    // Runs the device runner in Spanish on a new data folder with these commands; gives what it printed.
    public string Run(out string data, params string[] commands)
    {
        data = Directory.CreateDirectory(Path.Combine(folder, Guid.NewGuid().ToString())).FullName;
        // The runner's own build (its packages, not this project's frameworks), beside this one's bin/CONFIGURATION/TFM.
        var build = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd('/'));
        var runner = Path.Combine(build.Parent.Parent.Parent.Parent.Parent.FullName, "stubs", "Device", "bin", build.Parent.Name, build.Name, "Device.dll");
        var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
        {
            ArgumentList = { runner, "--data", data },
            Environment = { ["SSL_CERT_FILE"] = certificateFile, ["LC_ALL"] = "es_ES.UTF-8", ["LANG"] = "es_ES.UTF-8" },
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using var device = Process.Start(start);
        device.StandardInput.Write(string.Join("\n", commands) + "\n");
        device.StandardInput.Close();
        var output = device.StandardOutput.ReadToEnd();
        device.WaitForExit();
        return output;
    }

    public void Dispose()
    {
        site.DisposeAsync().AsTask().Wait();
        Directory.Delete(folder, true);
    }
}
