// Stand-in for the app's Android head project (with the part of Xamarin.Forms' Android platform it relies
// on): the phone, on this machine. Phone.Start sets Device.PlatformServices and Device.Info (Android), a
// main-thread queue with a SynchronizationContext (so awaits in page code come back to the main thread),
// timers, a ticker that ends animations at the next turn of the loop, modal navigation, alerts and action
// sheets (Forms sends them as MessagingCenter messages), toasts and snackbars (the toolkit stand-in's
// screen hook) and registers the device services (Services.cs). Phone.StartApp points the app's server
// settings at the server stand-in, sets the folders and creates the app, as a phone starts its process.
// The main loop runs only while it is pumped: Run, RunUntil, Settle (the console and the tests do that).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using VelvoRio;
using VelvoRio.Renderer;
using VelvoRio.RServices;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    /// <summary>An alert, action sheet or snackbar on the screen, answered by one of its Choices.</summary>
    public class Dialog
    {
        public string Kind, Title, Message;
        public string[] Choices;
        internal Action<string> Answer;
        internal DateTime Until = DateTime.MaxValue;
        public override string ToString() =>
            Kind + (string.IsNullOrEmpty(Title) ? "" : " \"" + Title + "\"") + ":" + (string.IsNullOrEmpty(Message) ? "" : " " + Message.Replace("\r", "").Replace("\n", " / ")) +
            string.Concat(Choices.Select(c => " [" + c + "]"));
    }

    public static partial class Phone
    {
        /// <summary>The server stand-in: licence and setup service, demo server, download hosts.</summary>
        public static string Server { get; set; } = "http://127.0.0.1:5080";
        /// <summary>The Bluetooth printers the phone finds (name, address); none: "Yazıcı Bulunamadı...".</summary>
        public static List<(string Name, string Address)> Printers { get; } = new();
        public static OSAppTheme Theme { get; set; } = OSAppTheme.Light;
        /// <summary>Where the app keeps its files (ends in "/"), and the phone's Documents folder.</summary>
        public static string AppFolder { get; private set; }
        public static string DocumentFolder { get; set; }

        /// <summary>Messages of the toasts and snackbars shown since the app started, in order.</summary>
        public static List<string> Toasts { get; } = new();
        /// <summary>Every event line (toasts, dialogs, errors, sounds, prints...) since the app started.</summary>
        public static List<string> Log { get; } = new();
        /// <summary>Exceptions that reached the main loop (on a phone the app would stop).</summary>
        public static List<Exception> Errors { get; } = new();
        /// <summary>Raised with each event line as it comes.</summary>
        public static event Action<string> Shown;
        /// <summary>Open alerts, sheets and snackbars, oldest first.</summary>
        public static List<Dialog> Dialogs { get; } = new();
        /// <summary>Answers for dialogs to come: each goes to the first dialog that offers its text.</summary>
        public static List<string> Answers { get; } = new();
        public static string StatusBar { get; internal set; }
        public static ContentPage Loader { get; internal set; }
        public static bool LoaderShown { get; internal set; }

        public static Application App => Application.Current;
        /// <summary>The page on top: the top modal of the main page, else the main page.</summary>
        public static Page TopPage => navigation.Modals.LastOrDefault() ?? App?.MainPage;
        public static IReadOnlyList<Page> ModalStack => navigation.Modals.ToList();

        public static TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(30);

        static readonly BlockingCollection<Action> queue = new();
        static readonly MainContext context = new();
        static readonly FastTicker ticker = new();
        static readonly PhoneNavigation navigation = new();
        static readonly object host = new();
        static Thread main;
        static long lastWork;
        static bool started;
        static Page shownMain;

        public static bool IsMainThread => Thread.CurrentThread == main;

        public static void Show(string line)
        {
            Log.Add(line);
            Shown?.Invoke(line);
        }

        /// <summary>Sets the platform up, once: Forms' platform services, the device services, the screen hooks.</summary>
        public static void Start()
        {
            if (started) return;
            started = true;
            Device.PlatformServices = new PlatformServices();
            Device.Info = new PhoneInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            DependencyService.Register<IGetDeviceInfo, DeviceService>();
            DependencyService.Register<VallavexPermission, PermissionService>();
            DependencyService.Register<IStatusBar, StatusBarService>();
            DependencyService.Register<ILoadingPageService, LoadingService>();
            DependencyService.Register<IAudio, AudioService>();
            DependencyService.Register<VallavexApplicationVersion, VersionService>();
            DependencyService.Register<IPrintService, PrintService>();
            VisualElementExtension.Screen = OnToast;
            Xamarin.Essentials.Screen.Opened += (kind, address) => Show(kind + ": " + address);
            SubscribeDialogs();
        }

        /// <summary>
        /// Starts the app on a folder as a phone starts its process: the settings point at the server
        /// stand-in, the folders are set, what the last run left (queued work, Forms' message subscribers,
        /// VallavexAppL's start event, the loader, pages, dialogs) is cleared, then the app is created
        /// (default: new RO.App(folder)) and started. The folder above the app folder is the Documents
        /// folder unless DocumentFolder says otherwise.
        /// </summary>
        public static void StartApp(string folder, Func<string, Application> create = null)
        {
            Start();
            AppFolder = Path.GetFullPath(folder).TrimEnd('/') + "/";
            VallavexAppL.DocumentFolder = DocumentFolder ?? Path.GetDirectoryName(AppFolder.TrimEnd('/')) + "/";
            var server = new Uri(Server);
            VallavexAppL.LisansServisAdresi = VallavexAppL.KurulumServisAdresi = Server.TrimEnd('/');
            VallavexAppL.TasarimAdresi = VallavexAppL.GuncellemeAdresi = Server.TrimEnd('/') + "/";
            VallavexAppL.DemoSunucuIP = server.Host;
            VallavexAppL.DemoSunucuPort = server.Port.ToString();

            typeof(MessagingCenter).GetMethod("ClearSubscribers", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            SubscribeDialogs();
            typeof(VallavexAppL).GetField(nameof(VallavexAppL.StartCompleted), BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, (EventHandler<int>)delegate { });
            while (queue.TryTake(out _)) { }
            FunctionAnimation.LoaderStatus = false;
            LoaderShown = false;
            navigation.Modals.Clear();
            shownMain = null;
            Dialogs.Clear(); Toasts.Clear(); Log.Clear(); Errors.Clear();
            Application.Current = null;

            Run(() =>
            {
                var app = create != null ? create(AppFolder) : new RO.App(AppFolder);
                app.NavigationProxy.Inner = navigation;
                app.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(Application.MainPage)) MainPageChanged(); };
                MainPageChanged();
                app.SendStart();
            });
        }

        /// <summary>
        /// Behind the licence check (the stand-in refuses every licence): raises the login page's Login with
        /// the typed user and password, as the page does once the check has passed. The check stays in force.
        /// </summary>
        public static void Login() => Run(() =>
        {
            var page = TopPage as VelvoRio.Pages.Login.LoginPage ?? throw new InvalidOperationException("The login page is not on the screen.");
            var inner = (object)page.pO ?? (object)page.pB ?? (object)page.pK ?? page.pY;
            string Text(string name) => (string)inner.GetType().GetProperty(name).GetValue(inner);
            Show("behind the licence check: Login(" + Text("KullaniciAdi") + ")");
            page.GetType().GetMethod("P_Login", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { inner, new VallavexLoginArgs(Text("KullaniciAdi"), Text("Sifre")) });
        });

        // ---- the main loop ----

        public static void BeginInvoke(Action action) => queue.Add(action);

        /// <summary>Runs the action on the main loop and pumps until it (and the task it gives) is done.</summary>
        public static void Run(Action action, TimeSpan? timeout = null) => Run(() => { action(); return Task.CompletedTask; }, timeout);

        public static void Run(Func<Task> action, TimeSpan? timeout = null) => Run(async () => { await action(); return true; }, timeout);

        public static T Run<T>(Func<Task<T>> action, TimeSpan? timeout = null)
        {
            Task<T> task = null;
            Exception error = null;
            BeginInvoke(() => { try { task = action(); } catch (Exception e) { error = e; } });
            if (!RunUntil(() => error != null || task?.IsCompleted == true, timeout ?? Timeout))
                throw new TimeoutException("The action on the main loop did not finish in time.");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return task.GetAwaiter().GetResult();
        }

        /// <summary>Pumps the main loop until the condition holds (checked on the main thread) or the time is up.</summary>
        public static bool RunUntil(Func<bool> condition, TimeSpan? timeout = null)
        {
            var old = SynchronizationContext.Current;
            main = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                var end = timeout == System.Threading.Timeout.InfiniteTimeSpan ? DateTime.MaxValue : DateTime.UtcNow + (timeout ?? Timeout);
                while (!condition())
                {
                    if (DateTime.UtcNow > end) return false;
                    Step();
                }
                return true;
            }
            finally { SynchronizationContext.SetSynchronizationContext(old); }
        }

        /// <summary>Pumps until the main loop has had nothing to do for the quiet time (at most the timeout).</summary>
        public static bool Settle(int quietMs = 500, TimeSpan? timeout = null)
        {
            lastWork = Environment.TickCount64;
            return RunUntil(() => !ticker.Running && Environment.TickCount64 - lastWork >= quietMs, timeout ?? Timeout);
        }

        /// <summary>Lets timers, toasts and snackbars run for the given time.</summary>
        public static void Wait(TimeSpan time) => RunUntil(() => false, time);

        static void Step()
        {
            if (ticker.Running) { ticker.Tick(); lastWork = Environment.TickCount64; }
            if (!queue.TryTake(out var work, ticker.Running ? 1 : 20)) return;
            lastWork = Environment.TickCount64;
            try { work(); }
            catch (Exception e)
            {
                Errors.Add(e);
                Show("crash (a phone would close the app): " + e.GetBaseException().GetType().Name + ": " + e.GetBaseException().Message);
            }
        }

        class MainContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => BeginInvoke(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsMainThread) { d(state); return; }
                using var done = new ManualResetEventSlim();
                BeginInvoke(() => { try { d(state); } finally { done.Set(); } });
                done.Wait();
            }

            public override SynchronizationContext CreateCopy() => this;
        }

        // Animations end at the next turn of the main loop, as if each frame took as long as the animation.
        class FastTicker : Ticker
        {
            public bool Running;
            protected override void EnableTimer() => Running = true;
            protected override void DisableTimer() => Running = false;
            public void Tick() => SendSignals(long.MaxValue);
        }

        // ---- the screen's dialogs, toasts and snackbars ----

        static void SubscribeDialogs()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(host, Page.AlertSignalName, (p, a) => Open(new Dialog
            {
                Kind = "alert", Title = a.Title, Message = a.Message,
                Choices = new[] { a.Accept, a.Cancel }.Where(c => c != null).ToArray(),
                Answer = c => a.SetResult(c == a.Accept)
            }));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(host, Page.ActionSheetSignalName, (p, a) => Open(new Dialog
            {
                Kind = "sheet", Title = a.Title,
                Choices = (a.Buttons ?? new string[0]).Concat(new[] { a.Destruction, a.Cancel }).Where(c => c != null).ToArray(),
                Answer = c => a.SetResult(c)
            }));
        }

        static Task<SnackBarActionOptions> OnToast(VisualElement element, string message, ToastOptions options, IReadOnlyList<SnackBarActionOptions> actions)
        {
            Toasts.Add(message);
            var shown = new Dialog { Kind = actions.Count == 0 ? "toast" : "snackbar", Message = message, Choices = actions.Select(a => a.Text).ToArray(), Until = DateTime.UtcNow + options.Duration };
            var pick = new TaskCompletionSource<SnackBarActionOptions>();
            shown.Answer = c => pick.TrySetResult(actions.FirstOrDefault(a => a.Text == c));
            Open(shown);
            return actions.Count == 0 ? Task.FromResult<SnackBarActionOptions>(null) : pick.Task;
        }

        static void Open(Dialog dialog)
        {
            Show(dialog.ToString());
            var answer = Answers.FirstOrDefault(a => dialog.Choices.Contains(a));
            Dialogs.Add(dialog);
            if (answer != null)
            {
                Answers.Remove(answer);
                BeginInvoke(() => Answer(dialog, answer));
            }
        }

        static void Answer(Dialog dialog, string choice)
        {
            Dialogs.Remove(dialog);
            Show("picked: " + choice);
            dialog.Answer(choice);
        }

        /// <summary>The dialogs and toasts still on the screen (toasts and snackbars go when their time is up).</summary>
        public static List<Dialog> OpenDialogs()
        {
            Dialogs.RemoveAll(d => d.Until < DateTime.UtcNow);
            return Dialogs.ToList();
        }

        /// <summary>
        /// Answers the newest open dialog that offers the choice; with none open, keeps the answer for the
        /// next dialog that offers it. Returns false when it was kept.
        /// </summary>
        public static bool Pick(string choice)
        {
            var dialog = OpenDialogs().LastOrDefault(d => d.Choices.Contains(choice))
                ?? OpenDialogs().LastOrDefault(d => d.Choices.Any(c => string.Equals(c, choice, StringComparison.CurrentCultureIgnoreCase)));
            if (dialog == null) { Answers.Add(choice); return false; }
            Answer(dialog, dialog.Choices.First(c => string.Equals(c, choice, StringComparison.CurrentCultureIgnoreCase)));
            return true;
        }

        // ---- pages ----

        static void MainPageChanged()
        {
            var old = navigation.Modals.LastOrDefault() ?? shownMain;
            navigation.Modals.Clear();
            old?.SendDisappearing();
            shownMain = App?.MainPage;
            if (shownMain == null) return;
            Showing(shownMain);
            shownMain.SendAppearing();
        }

        // A page gets a platform when it is shown (Forms queues its alerts until then).
        internal static void Showing(Page page) => ((IVisualElementController)page).IsPlatformEnabled = true;

        class PhoneNavigation : INavigation
        {
            public readonly List<Page> Modals = new();
            public IReadOnlyList<Page> ModalStack => Modals.ToList();
            public IReadOnlyList<Page> NavigationStack => new Page[0];

            public Task PushModalAsync(Page page) => PushModalAsync(page, true);

            public Task PushModalAsync(Page page, bool animated)
            {
                var under = TopPage;
                Modals.Add(page);
                Showing(page);
                under?.SendDisappearing();
                page.SendAppearing();
                return Task.CompletedTask;
            }

            public Task<Page> PopModalAsync() => PopModalAsync(true);

            public Task<Page> PopModalAsync(bool animated)
            {
                if (Modals.Count == 0) throw new InvalidOperationException("PopModalAsync failed because the ModalStack is empty.");
                var page = Modals[^1];
                Modals.RemoveAt(Modals.Count - 1);
                page.SendDisappearing();
                TopPage?.SendAppearing();
                return Task.FromResult(page);
            }

            static Exception NoNavigationPage() => new InvalidOperationException("PushAsync is not supported globally on Android, please use a NavigationPage.");
            public void InsertPageBefore(Page page, Page before) => throw NoNavigationPage();
            public void RemovePage(Page page) => throw NoNavigationPage();
            public Task<Page> PopAsync() => throw NoNavigationPage();
            public Task<Page> PopAsync(bool animated) => throw NoNavigationPage();
            public Task PopToRootAsync() => throw NoNavigationPage();
            public Task PopToRootAsync(bool animated) => throw NoNavigationPage();
            public Task PushAsync(Page page) => throw NoNavigationPage();
            public Task PushAsync(Page page, bool animated) => throw NoNavigationPage();
        }

        // ---- Forms' platform services ----

        class PlatformServices : IPlatformServices
        {
            readonly List<Timer> timers = new();
            public bool IsInvokeRequired => !IsMainThread;
            public string RuntimePlatform => Device.Android;
            public OSAppTheme RequestedTheme => Theme;
            public void BeginInvokeOnMainThread(Action action) => BeginInvoke(action);
            public Ticker CreateTicker() => ticker;
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => GetMD5Hash(input);
            public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));
            public Color GetNamedColor(string name) => Color.Default;
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult(Stream.Null);
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            public void OpenUriAction(Uri uri) => Show("Browser: " + uri);
            public void QuitApplication() => Show("the app quits");
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new(new Size(100, 40));

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
            {
                NamedSize.Micro => 10, NamedSize.Small => 14, NamedSize.Medium => 17, NamedSize.Large => 22,
                NamedSize.Title => 24, NamedSize.Subtitle => 16, NamedSize.Caption => 12, NamedSize.Header => 96, _ => 14
            };

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => BeginInvoke(() =>
                {
                    if (callback()) timer.Change(interval, System.Threading.Timeout.InfiniteTimeSpan);
                    else { timer.Dispose(); lock (timers) timers.Remove(timer); }
                }), null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                lock (timers) timers.Add(timer);
                timer.Change(interval, System.Threading.Timeout.InfiniteTimeSpan);
            }
        }

        class PhoneInfo : Xamarin.Forms.Internals.DeviceInfo
        {
            public override Size PixelScreenSize => new(1080, 1920);
            public override Size ScaledScreenSize => new(360, 640);
            public override double ScalingFactor => 3;
        }

        class SystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }
    }
}
