// Stand-in for the phone that the app runs on: its main (UI) thread, which MAUI's dispatcher and the app's awaits
// come back to, and its data folder. Work posted to the main thread runs in order; an exception that escapes it is
// shown on the output and the app goes on.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using Microsoft.Maui.Dispatching;

namespace Android
{
    public sealed class Phone : SynchronizationContext, IDispatcher, IDispatcherProvider
    {
        static readonly HttpWatch http = new();
        readonly BlockingCollection<Action> queue = new();
        readonly Thread thread;
        int pending;

        public Phone(string dataDirectory)
        {
            DataDirectory = Path.GetFullPath(dataDirectory);
            Directory.CreateDirectory(DataDirectory);
            Current = this;
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public static new Phone Current { get; private set; }

        public string DataDirectory { get; }

        public bool IsDispatchRequired => Thread.CurrentThread != thread;

        void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var work in queue.GetConsumingEnumerable())
            {
                try
                {
                    work();
                }
                catch (Exception e)
                {
                    Console.WriteLine($"error: {e.GetBaseException().GetType().Name}: {e.GetBaseException().Message}");
                }
                finally
                {
                    Interlocked.Decrement(ref pending);
                }
            }
        }

        public override void Post(SendOrPostCallback d, object state) => Dispatch(() => d(state));

        public override void Send(SendOrPostCallback d, object state) => Run(() => d(state));

        public bool Dispatch(Action action)
        {
            Interlocked.Increment(ref pending);
            try
            {
                queue.Add(action);
                return true;
            }
            catch (InvalidOperationException)
            {
                Interlocked.Decrement(ref pending);
                return false;
            }
        }

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(_ => Dispatch(action));
            return true;
        }

        public IDispatcherTimer CreateTimer() => throw new NotSupportedException();

        public IDispatcher GetForCurrentThread() => IsDispatchRequired ? null : this;

        // Runs the work on the main thread and waits for it; what it throws is thrown here.
        public T Run<T>(Func<T> work)
        {
            if (!IsDispatchRequired) return work();
            T result = default;
            ExceptionDispatchInfo error = null;
            using var done = new ManualResetEventSlim();
            Dispatch(() =>
            {
                try { result = work(); }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                finally { done.Set(); }
            });
            done.Wait();
            error?.Throw();
            return result;
        }

        public void Run(Action work) => Run(() => { work(); return 0; });

        // Waits until the main thread has had nothing to do and no web request was open for a moment.
        public void WaitIdle(int quietMilliseconds = 150)
        {
            var quiet = Stopwatch.StartNew();
            while (quiet.ElapsedMilliseconds < quietMilliseconds)
            {
                Thread.Sleep(10);
                if (Volatile.Read(ref pending) > 0 || http.Open > 0) quiet.Restart();
            }
        }

        // The phone is switched off: work posted from now on is dropped.
        public void Quit()
        {
            queue.CompleteAdding();
            if (Current == this) Current = null;
        }

        // Counts the web requests that are open, from the events that HttpClient publishes.
        sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            int open;

            public HttpWatch() => DiagnosticListener.AllListeners.Subscribe(this);

            public int Open => Volatile.Read(ref open);

            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener") listener.Subscribe(this);
            }

            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref open);
                else if (e.Key == "System.Net.Http.HttpRequestOut.Stop") Interlocked.Decrement(ref open);
            }

            public void OnCompleted()
            {
            }

            public void OnError(Exception error)
            {
            }
        }
    }
}
