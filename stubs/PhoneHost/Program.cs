// The phone as a console: starts the app on a folder and reads commands, one a line, from standard input
// (typed, or a file piped in). After each command the app gets time to settle and the screen is shown;
// toasts, dialogs and other events are printed as they come, with "~ ".
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using PhoneHost;

const string usage = @"usage: PhoneHost APP-FOLDER [--documents DIR] [--server URL] [--printers ""Name=Address;...""] [--dark]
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
for (int i = 1; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--documents": Phone.DocumentFolder = args[++i].TrimEnd('/') + "/"; break;
        case "--server": Phone.Server = args[++i]; break;
        case "--dark": Phone.Theme = Xamarin.Forms.OSAppTheme.Dark; break;
        case "--printers":
            foreach (var p in args[++i].Split(';', StringSplitOptions.RemoveEmptyEntries))
                Phone.Printers.Add((p.Split('=')[0].Trim(), p.Contains('=') ? p[(p.IndexOf('=') + 1)..].Trim() : p.Trim()));
            break;
        default: Console.WriteLine(usage); return 1;
    }
}

Phone.Shown += line => Console.WriteLine("~ " + line);
Phone.StartApp(args[0]);
Phone.Settle();
Console.WriteLine(Phone.ScreenText());

var input = new BlockingCollection<string>();
new Thread(() => { string l; while ((l = Console.ReadLine()) != null) input.Add(l); input.CompleteAdding(); }) { IsBackground = true }.Start();

while (true)
{
    string line = null;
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

// "2 Yazdır" -> (2, "Yazdır"); "Yazdır" -> (0, "Yazdır")
static (int, string) Row(string text)
{
    var words = text.Split(' ', 2);
    return words.Length == 2 && int.TryParse(words[0], out var row) ? (row, words[1].Trim()) : (0, text);
}
