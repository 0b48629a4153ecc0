using System.Globalization;
using CommunityToolkit.Mvvm.Messaging;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AvataresMaui.Tests;

// The app on the stand-in phone, started through MainApplication and MainActivity with a fresh data folder, as the
// device runner starts it; commands are the runner's. Each start is a new process on the phone.
public sealed class Session : IDisposable
{
    readonly StringWriter output = new();
    Device.Device device;

    public Session(string deviceLanguage = "es-ES")
    {
        Data = Directory.CreateTempSubdirectory("avatares").FullName;
        Console.SetOut(TextWriter.Synchronized(output));
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(deviceLanguage);
        Start();
    }

    public string Data { get; }

    public bool IsClosed => device.IsClosed;

    // Starts the app again on the same phone; gives what it showed.
    public string Start()
    {
        device?.Dispose();
        WeakReferenceMessenger.Default.Reset();
        output.GetStringBuilder().Clear();
        device = new Device.Device(Data);
        return output + device.Screen() + "\n";
    }

    // Runs a command of the device runner; gives what happened and the screen after it.
    public string Do(string command)
    {
        output.GetStringBuilder().Clear();
        device.Execute(command);
        return output + device.Screen() + "\n";
    }

    public Session WithEmail(string email = "ana@example.com")
    {
        Do("type txtEmail " + email);
        Do("tap Guardar");
        return this;
    }

    public void Dispose()
    {
        device.Dispose();
        Directory.Delete(Data, true);
    }
}
