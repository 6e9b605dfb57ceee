// The phone as a console: starts the app on a folder and reads commands, one a line, from standard input
// (typed, or a file piped in). After each command the app gets time to settle and the screen is shown;
// toasts, dialogs and other events are printed as they come, with "~ ".
// --page starts a library (VelvoRio) screen that RO never opens instead of RO.App, as an app of the library
// would: the library's start (VallavexAppL.AppStart: its setup wizard while the folder has no setup), then
// the page; what the page raises (Login, Refresh, Completed, Select) is printed as it comes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PhoneHost;
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.Pages.Enums;
using VelvoRio.Pages.Kurulum;
using VelvoRio.Pages.Login;
using VelvoRio.Pages.PElements;
using VelvoRio.Themes;
using VelvoRio.Views;
using Xamarin.Forms;

// Command-line options set the Phone's documents folder, server, printers and theme, or choose a
// library page. The app is then started and left to settle before its first screen is printed. A
// background thread moves each line of standard input into a blocking queue. While the main loop
// waits on that queue, Phone.RunUntil keeps the app running, so timers and toasts go on between
// commands. A command that throws ArgumentException or InvalidOperationException prints "! " and
// its message, and the screen is not shown again.
const string usage = @"usage: PhoneHost APP-FOLDER [--documents DIR] [--server URL] [--printers ""Name=Address;...""] [--dark]
                 [--page PAGE [--rapor ""Title=Total;...""]]
pages: a LoginPage design (BALIK, KURYE, RAVIYONETICI, ...), KurulumMailHost, PAGENAMEVALUE, VIEWCHART[:ChartTip],
       PAGEENUMTYPE[:EnumType]; --rapor gives the report rows of PAGENAMEVALUE and VIEWCHART (Total as 1234.5)
commands (one a line):
  screen                     show the screen again
  tap [ROW] NAME|TEXT        tap an element by x:Name or by the text it shows (in list row ROW)
  row ROW NAME|TEXT          the same as tap ROW ...
  type [ROW] KEY TEXT        type TEXT into the entry KEY (x:Name or placeholder; write KEY = TEXT when KEY has spaces)
  done [[ROW] KEY]           press done/enter on the entry (default: the last one typed into)
  pick TEXT                  answer the open action sheet, alert or snackbar (with none open: the next one)
  back                       the phone's back button
  pull                       pull the list down to refresh it
  scroll                     scroll the list to its end
  wait [SECONDS]             let timers and toasts run (default 2)
  login                      behind the licence check: the login page's Login with the typed user and password
  quit";

if (args.Length == 0 || args[0].StartsWith("-")) { Console.WriteLine(usage); return 1; }
string page = null;
var rapor = new List<ClsRapor>();
for (int i = 1; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--documents": Phone.DocumentFolder = args[++i].TrimEnd('/') + "/"; break;
        case "--server": Phone.Server = args[++i]; break;
        case "--dark": Phone.Theme = OSAppTheme.Dark; break;
        case "--page":
            page = args[++i];
            if (!Enum.TryParse<APPTYPE>(page, out _) && !new[] { "KurulumMailHost", "PAGENAMEVALUE", "VIEWCHART", "PAGEENUMTYPE" }.Contains(page.Split(':')[0])) goto default;
            break;
        case "--rapor":
            foreach (var r in args[++i].Split(';', StringSplitOptions.RemoveEmptyEntries))
                rapor.Add(new ClsRapor { Title = r.Split('=')[0].Trim(), Total = double.Parse(r[(r.IndexOf('=') + 1)..], CultureInfo.InvariantCulture) });
            break;
        case "--printers":
            foreach (var p in args[++i].Split(';', StringSplitOptions.RemoveEmptyEntries))
                Phone.Printers.Add((p.Split('=')[0].Trim(), p.Contains('=') ? p[(p.IndexOf('=') + 1)..].Trim() : p.Trim()));
            break;
        default: Console.WriteLine(usage); return 1;
    }
}

Phone.Shown += line => Console.WriteLine("~ " + line);
Phone.StartApp(args[0], page == null ? null : folder => Library(folder, page, rapor));
Phone.Settle();
Console.WriteLine(Phone.ScreenText());

var input = new BlockingCollection<string>();
new Thread(() => { string l; while ((l = Console.ReadLine()) != null) input.Add(l); input.CompleteAdding(); }) { IsBackground = true }.Start();

while (true)
{
    string line = null;
    // The queue is read inside Phone.RunUntil, so the app keeps running while the loop waits. The
    // line stays null only once input has ended and the queue is empty, and then the loop stops.
    Phone.RunUntil(() => input.TryTake(out line) || input.IsCompleted, Timeout.InfiniteTimeSpan);
    if (line == null) break;
    line = line.Trim();
    if (line == "" || line.StartsWith("#")) continue;
    Console.WriteLine("> " + line);
    var words = line.Split(' ', 2);
    var rest = words.Length > 1 ? words[1].Trim() : "";
    try
    {
        switch (words[0])
        {
            case "quit": return 0;
            case "screen": Console.WriteLine(Phone.ScreenText()); continue;
            case "tap": { var (row, key) = Row(rest); Phone.Tap(key, row); break; }
            case "row": { var (row, key) = Row(rest); if (row == 0) throw new ArgumentException("row ROW NAME|TEXT"); Phone.Tap(key, row); break; }
            case "type":
                {
                    var (row, key) = Row(rest);
                    var text = "";
                    // The "KEY = TEXT" form is checked before the first-space form, so a key can
                    // hold spaces. For example, "type User name = x1" gives key "User name" and
                    // text "x1". Without " =", "type Code 12" gives key "Code" and text "12".
                    if (key.Contains(" =")) { text = key[(key.IndexOf(" =") + 2)..].TrimStart(); key = key[..key.IndexOf(" =")]; }
                    else if (key.Contains(' ')) { text = key[(key.IndexOf(' ') + 1)..]; key = key[..key.IndexOf(' ')]; }
                    Phone.Type(key.Trim(), text, row);
                    break;
                }
            case "done": { var (row, key) = Row(rest); Phone.Done(key == "" ? null : key, row); break; }
            case "pick": if (!Phone.Pick(rest)) Console.WriteLine("~ nothing offers \"" + rest + "\" now: kept for the next dialog"); break;
            case "back": Phone.Back(); break;
            case "login": Phone.Login(); break;
            case "pull": Phone.Pull(); break;
            case "scroll": Phone.Scroll(); break;
            case "wait": Phone.Wait(TimeSpan.FromSeconds(rest == "" ? 2 : double.Parse(rest, System.Globalization.CultureInfo.InvariantCulture))); break;
            default: Console.WriteLine(usage); continue;
        }
    }
    catch (Exception e) when (e is ArgumentException or InvalidOperationException) { Console.WriteLine("! " + e.Message); continue; }
    Phone.Settle();
    Console.WriteLine(Phone.ScreenText());
}
return 0;

// The library set up on the folder for the page's design (TELLAVIA for the other pages) and started; once there
// is a setup, a LoginPage is the main page, a VIEWCHART is on one, and the other pages open over an empty one,
// as their callers open them.
static Application Library(string folder, string page, List<ClsRapor> rapor)
{
    var name = page.Split(':')[0];
    var choice = page.Contains(':') ? page[(page.IndexOf(':') + 1)..] : null;
    var design = Enum.TryParse<APPTYPE>(name, out var d) ? d : APPTYPE.TELLAVIA;
    VallavexAppL.Createlib(design, name, folder, "data.vallavex", "bekleyendata.vallavex");
    var app = new VallavexAppL();
    app.Resources.MergedDictionaries.Add(app.RequestedTheme == OSAppTheme.Dark ? new DarkTheme() : new LightTheme());
    VallavexAppL.StartCompleted += async (s, e) =>
    {
        if (e != 1) { await VallavexAppL.OpenKurulumPage(false); return; }
        await Task.Yield();
        switch (name)
        {
            case "KurulumMailHost":
                var mail = new KurulumMailHost(VallavexAppL.AktifSube);
                mail.Completed += (s, k) => Phone.Show("Completed: " + string.Join(" | ", k.Host, k.Adres, k.Sifre, k.Port, k.Parantezler, k.GonderimAraligi));
                await (app.MainPage = new ContentPage()).OpenPage(mail);
                break;
            case "PAGENAMEVALUE":
                var list = new PAGENAMEVALUE(null, rapor, "Rapor");
                list.Completed += (s, p) => Phone.Show("Completed");
                await (app.MainPage = new ContentPage()).OpenPage(list);
                break;
            case "VIEWCHART":
                var chart = new VIEWCHART();
                app.MainPage = new ContentPage { Content = chart };
                await app.MainPage.CreateChart(chart, "Rapor", rapor, true, Enum.Parse<ChartTip>(choice ?? "Pie", true));
                break;
            case "PAGEENUMTYPE":
                var type = Enum.Parse<EnumType>(choice ?? "Tartim", true);
                var enums = new PAGEENUMTYPE { EnumType = type };
                enums.Select += (s, n) => Phone.Show("Select: " + n);
                await (app.MainPage = new ContentPage()).OpenPage(enums);
                await enums.LoadData(type);
                break;
            default:
                var login = new LoginPage(design);
                login.Login += (s, g) => Phone.Show("Login: " + g.kullaniciadi + " / " + g.sifre);
                login.Refresh += (s, g) => Phone.Show("Refresh");
                app.MainPage = login;
                break;
        }
    };
    _ = VallavexAppL.AppStart();
    return app;
}

// "2 Yazdır" -> (2, "Yazdır"); "Yazdır" -> (0, "Yazdır")
static (int, string) Row(string text)
{
    var words = text.Split(' ', 2);
    return words.Length == 2 && int.TryParse(words[0], out var row) ? (row, words[1].Trim()) : (0, text);
}
