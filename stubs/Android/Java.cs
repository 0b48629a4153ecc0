// Stand-in for the Java and Android runtime types that the app's files name (Mono.Android): Java.Lang.Object,
// Android.Net.Uri and Android.Runtime. No Java runtime is behind them.
namespace Java.Lang
{
    public class Object
    {
        public object Value { get; private set; }

        // Lets an array of Java objects (the picked files) go where a Java object is asked for, as the bindings do.
        public static implicit operator Object(Object[] value) => value == null ? null : new Object { Value = value };
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string uri;

        Uri(string uri) => this.uri = uri;

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => uri;
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer,
        TransferLocalRef,
        TransferGlobalRef,
    }

    public static class ResourceIdManager
    {
        // The resource ids in the designers are final here: there is no library resource to renumber.
        public static void UpdateIdValues()
        {
        }
    }
}
