// Stand-in for MAUI's Android Essentials: preferences kept in a file in the phone's data folder, the app's version
// from its build, its folders, and the mail composer, share sheet and browser, which show on the output what they
// were given. MauiApplication installs them through Essentials' own (internal) setters.
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Storage;

namespace Android
{
    static class Essentials
    {
        public static void Install(Phone phone, Assembly app)
        {
            Set(typeof(Preferences), "SetDefault", new FilePreferences(Path.Combine(phone.DataDirectory, "preferences.json")));
            Set(typeof(AppInfo), "SetCurrent", new BuildAppInfo(app));
            Set(typeof(FileSystem), "SetCurrent", new DataFolders(phone.DataDirectory));
            var sheets = new Sheets();
            Set(typeof(Email), "SetDefault", sheets);
            Set(typeof(Share), "SetDefault", sheets);
            Set(typeof(Browser), "SetDefault", sheets);
        }

        static void Set(Type essential, string setter, object implementation) =>
            essential.GetMethod(setter, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new[] { implementation });

        sealed class FilePreferences : IPreferences
        {
            readonly string file;
            readonly Dictionary<string, string> values;

            public FilePreferences(string file)
            {
                this.file = file;
                values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new();
            }

            static string Key(string key, string sharedName) => sharedName == null ? key : sharedName + "/" + key;

            public bool ContainsKey(string key, string sharedName = null) => values.ContainsKey(Key(key, sharedName));

            public void Remove(string key, string sharedName = null)
            {
                values.Remove(Key(key, sharedName));
                Save();
            }

            public void Clear(string sharedName = null)
            {
                // Clears every key whatever sharedName is, unlike MAUI, which clears only the
                // named set.
                values.Clear();
                Save();
            }

            public void Set<T>(string key, T value, string sharedName = null)
            {
                if (value == null) values.Remove(Key(key, sharedName));
                else values[Key(key, sharedName)] = Convert.ToString(value, CultureInfo.InvariantCulture);
                Save();
            }

            public T Get<T>(string key, T defaultValue, string sharedName = null) =>
                values.TryGetValue(Key(key, sharedName), out var value) ? (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture) : defaultValue;

            void Save() => File.WriteAllText(file, JsonSerializer.Serialize(values));
        }

        sealed class BuildAppInfo : IAppInfo
        {
            readonly Assembly app;

            public BuildAppInfo(Assembly app) => this.app = app;

            string Metadata(string key) => app.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == key).Value;

            public string PackageName => app.GetName().Name;
            public string Name => app.GetName().Name;
            public string VersionString => Metadata("ApplicationDisplayVersion");
            public Version Version => Version.Parse(VersionString);
            public string BuildString => Metadata("ApplicationVersion");
            /// <summary>
            /// Always Light here, while MAUI reports the theme the system is set to.
            /// </summary>
            public AppTheme RequestedTheme => AppTheme.Light;
            public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;
            public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;

            /// <summary>
            /// Throws in this stub, while MAUI opens the app's settings page.
            /// </summary>
            public void ShowSettingsUI() => throw new NotSupportedException();
        }

        sealed class DataFolders : IFileSystem
        {
            public DataFolders(string dataDirectory)
            {
                AppDataDirectory = Directory.CreateDirectory(Path.Combine(dataDirectory, "files")).FullName;
                CacheDirectory = Directory.CreateDirectory(Path.Combine(dataDirectory, "cache")).FullName;
            }

            public string CacheDirectory { get; }
            public string AppDataDirectory { get; }

            /// <summary>
            /// Throws here, unlike MAUI, which opens the file from the app package.
            /// </summary>
            public Task<Stream> OpenAppPackageFileAsync(string filename) => throw new NotSupportedException("the app has no package files here");

            public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(false);
        }

        sealed class Sheets : IEmail, IShare, IBrowser
        {
            public bool IsComposeSupported => true;

            public Task ComposeAsync(EmailMessage message)
            {
                Console.WriteLine($"mail to {string.Join(", ", message.To)}: subject \"{message.Subject}\", body \"{message.Body}\"");
                return Task.CompletedTask;
            }

            /// <summary>
            /// Text sharing throws in this stub, while MAUI opens the share sheet for it.
            /// </summary>
            public Task RequestAsync(ShareTextRequest request) => throw new NotSupportedException();

            public Task RequestAsync(ShareFileRequest request)
            {
                Console.WriteLine($"share sheet: {request.Title}: file {request.File.FullPath}");
                return Task.CompletedTask;
            }

            public Task RequestAsync(ShareMultipleFilesRequest request) => throw new NotSupportedException();

            public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options)
            {
                Console.WriteLine("browser: " + uri);
                return Task.FromResult(true);
            }
        }
    }
}
