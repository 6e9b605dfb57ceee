// The phone's screen as text, and the user's fingers: what the top page shows (visible labels, entries,
// buttons, tappable views, the rows of its CollectionViews with their item templates realised as a
// renderer would, a chart as its kind and entries), the loading overlay and the open dialogs; and tap, type,
// done, back, pull, scroll on an element found by x:Name or by the text it shows (a row's element by row number).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    public static partial class Phone
    {
        /// <summary>A visible element of the screen: its x:Name, its list row (0 = not in a list) and what a tap on it reaches.</summary>
        public class Seen
        {
            public Element Element, Tap;
            public string Name, Owner;
            public int Row;
            public bool Loading;
            public bool Tappable => Tap != null;
            public override string ToString() => Line(this);
        }

        static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> rows = new();
        static readonly FieldInfo names = typeof(NameScope).GetField("_names", BindingFlags.Instance | BindingFlags.NonPublic);
        static InputView lastTyped;

        /// <summary>The visible elements of the loading overlay (when shown) and of the top page, in screen order.</summary>
        public static List<Seen> Elements()
        {
            if (!IsMainThread) { List<Seen> result = null; Run(() => result = Elements()); return result; }
            var list = new List<Seen>();
            var known = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);
            int row = 0;
            void Visit(Element e, int inRow, Element tap, string owner, bool loading)
            {
                if (e is VisualElement v && !v.IsVisible) return;
                if (NameScope.GetNameScope(e) is NameScope scope && names?.GetValue(scope) is Dictionary<string, object> named)
                    foreach (var n in named) known.TryAdd(n.Value, n.Key);
                if (e is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any() || e is Button || e is ImageButton || e is CheckBox) tap = e;
                var seen = new Seen { Element = e, Name = known.GetValueOrDefault(e), Owner = owner, Row = inRow, Tap = tap, Loading = loading };
                list.Add(seen);
                if (e is ContentView && seen.Name != null && seen.Name != "this") owner = seen.Name;
                if (e is StructuredItemsView items)
                {
                    if (items.Header is View header) Visit(Adopt(header, items), inRow, tap, owner, loading);
                    foreach (var item in Rows(items)) Visit(item, ++row, null, null, loading);
                    if (items.Footer is View footer) Visit(Adopt(footer, items), inRow, tap, owner, loading);
                    return;
                }
                foreach (var child in ((IElementController)e).LogicalChildren) Visit(child, inRow, tap, owner, loading);
            }
            if (LoaderShown) Visit(Loader, 0, null, null, true);
            if (TopPage != null) Visit(TopPage, 0, null, null, false);
            return list;
        }

        static View Adopt(View view, Element parent)
        {
            if (view.Parent == null) view.Parent = parent;
            return view;
        }

        // The rows of a CollectionView, each made from its ItemTemplate once per item and kept while the item is listed.
        static List<View> Rows(ItemsView items)
        {
            var made = rows.GetOrCreateValue(items);
            var now = new Dictionary<object, View>(ReferenceEqualityComparer.Instance);
            foreach (var item in items.ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
            {
                if (item == null || now.ContainsKey(item)) continue;
                if (!made.TryGetValue(item, out var view))
                {
                    var template = items.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, items) : items.ItemTemplate;
                    view = template?.CreateContent() as View ?? new Label { Text = item.ToString() };
                    view.BindingContext = item;
                    view.Parent = items;
                }
                now[item] = view;
            }
            made.Clear();
            foreach (var kv in now) made[kv.Key] = kv.Value;
            return now.Values.ToList();
        }

        /// <summary>The text an element shows: a label's or button's text, an entry's text or placeholder, an icon's glyph or file.</summary>
        public static string TextOf(Element e) => e switch
        {
            Label l => Icon(l.FormattedText?.ToString() ?? l.Text),
            Button b => b.Text,
            InputView i => i.GetType().GetProperty("Placeholder")?.GetValue(i) as string,
            Image image => ImageText(image.Source),
            ImageButton image => ImageText(image.Source),
            _ => null
        };

        static string ImageText(ImageSource source) => source switch
        {
            FontImageSource f => Icon(f.Glyph),
            FileImageSource f => f.File,
            _ => null
        };

        // An icon font's glyph (private use characters) is shown by its code, e.g. "icon-f142".
        static string Icon(string text) =>
            !string.IsNullOrEmpty(text) && text.All(c => c >= '\ue000' && c <= '\uf8ff') ? "icon-" + string.Concat(text.Select(c => ((int)c).ToString("x"))) : text;

        /// <summary>
        /// The methods a tap on the element runs, as the XAML names them in Click, Clicked or Tapped (e.g.
        /// "Click_Menu"): the first a page handles, walking up from the element, else the first found.
        /// </summary>
        public static string Handlers(Element e)
        {
            List<string> first = null;
            for (var x = e; x != null && x is not Page; x = x.Parent)
            {
                var sources = new List<object> { x };
                if (x is View v) sources.AddRange(v.GestureRecognizers.OfType<TapGestureRecognizer>());
                var calls = sources.SelectMany(o => new[] { "Click", "Clicked", "Tapped" }.Select(f => Field(o.GetType(), f)?.GetValue(o) as Delegate))
                    .Where(d => d != null).SelectMany(d => d.GetInvocationList()).Where(d => !d.Method.Name.Contains('<')).ToList();
                if (calls.Any(d => d.Target is Page)) return string.Join(",", calls.Where(d => d.Target is Page).Select(d => d.Method.Name).Distinct());
                if (calls.Count > 0) first ??= calls.Select(d => d.Method.Name).Distinct().ToList();
            }
            return string.Join(",", first ?? new List<string>());
        }

        static FieldInfo Field(Type type, string name) =>
            type == null ? null : type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) ?? Field(type.BaseType, name);

        static string Line(Seen s)
        {
            var e = s.Element;
            var name = s.Name != null ? "  #" + s.Name : "";
            switch (e)
            {
                case Page p: return "=== " + p.GetType().Name + (string.IsNullOrEmpty(p.Title) ? "" : " \"" + p.Title + "\"") + " ===";
                case Button b: return "[" + b.Text + "]" + name + (b.IsEnabled ? "" : " (disabled)");
                case CheckBox c: return (c.IsChecked ? "[x]" : "[ ]") + name;
                case InputView i:
                    var text = i.GetType().GetProperty("Text")?.GetValue(i) as string;
                    var placeholder = TextOf(i);
                    var key = s.Name ?? s.Owner ?? placeholder ?? i.GetType().Name;
                    return key + ": " + (string.IsNullOrEmpty(text) ? "" : "\"" + (i is Entry { IsPassword: true } ? new string('*', text.Length) : text) + "\"")
                        + (string.IsNullOrEmpty(placeholder) || placeholder == key ? "" : "  (" + placeholder + ")") + (i.IsReadOnly ? "  (read-only)" : "");
                case Microcharts.Forms.ChartView { Chart: not null } c:
                    return c.Chart.GetType().Name + ": " + string.Join(" | ", c.Chart.Entries.Select(x => x.Label + " " + x.ValueLabel)) + name;
                case Label or Image or ImageButton:
                    var t = TextOf(e);
                    if (string.IsNullOrWhiteSpace(t) || e is Image && !s.Tappable) return null;
                    return t.Replace("\r", "").Replace("\n", " / ") + name;
                default: return null;
            }
        }

        /// <summary>The screen as text: the top page's visible elements, list rows numbered, then the loading overlay and open dialogs.</summary>
        public static string ScreenText()
        {
            if (!IsMainThread) { string result = null; Run(() => result = ScreenText()); return result; }
            var lines = new List<string>();
            var all = Elements();
            int row = 0;
            Seen groupOf = null;
            var group = new List<string>();
            void Add(int inRow, string line)
            {
                if (inRow != row && inRow > 0) lines.Add("row " + inRow + ":");
                row = inRow;
                lines.Add((row > 0 ? "    " : "  ") + line);
            }
            // The texts and icons one tap reaches make one line: "* text | text" (icons only when there is no text).
            void Flush()
            {
                if (groupOf == null) return;
                var texts = group.Where(t => !t.StartsWith("icon-")).ToList();
                var handlers = texts.Count == 0 ? Handlers(groupOf.Element) : "";
                Add(groupOf.Row, "* " + string.Join(" | ", texts.Count > 0 ? texts : group) + (handlers != "" ? "  (" + handlers + ")" : ""));
                groupOf = null;
                group.Clear();
            }
            foreach (var s in all.Where(s => !s.Loading))
            {
                var line = Line(s);
                if (line == null) continue;
                if (s.Element is Label or Image or ImageButton && s.Tappable)
                {
                    if (groupOf == null || groupOf.Tap != s.Tap || groupOf.Row != s.Row) { Flush(); groupOf = s; }
                    group.Add(line);
                    continue;
                }
                Flush();
                Add(s.Row, line);
            }
            Flush();
            if (lines.Count > 0) lines[0] = lines[0].Trim() + (ModalStack.Count > 0 ? "  (modal " + ModalStack.Count + ")" : "") + (StatusBar != null ? "  [status bar " + StatusBar + "]" : "");
            if (LoaderShown) lines.Add("--- loading: " + string.Join(" ", all.Where(s => s.Loading && s.Element != Loader).Select(Line).Where(l => l != null)));
            foreach (var d in OpenDialogs()) lines.Add("--- " + d);
            return string.Join(Environment.NewLine, lines);
        }

        static bool IsIn(Element e, Element root)
        {
            for (; e != null; e = e.Parent) if (e == root) return true;
            return false;
        }

        /// <summary>
        /// The visible element with this x:Name, else the one showing this text (an entry by its placeholder),
        /// first as written, then ignoring case; in list row <paramref name="row"/> when it is above 0.
        /// </summary>
        public static Element Find(string key, int row = 0)
        {
            var all = Elements().Where(s => row == 0 || s.Row == row).ToList();
            return (all.FirstOrDefault(s => s.Name == key)
                ?? all.FirstOrDefault(s => TextOf(s.Element) == key)
                ?? all.FirstOrDefault(s => s.Tappable && TextOf(s.Element) != null && Handlers(s.Element).Split(',').Contains(key))
                ?? all.FirstOrDefault(s => string.Equals(s.Name, key, StringComparison.CurrentCultureIgnoreCase)
                    || string.Equals(TextOf(s.Element)?.Trim(), key, StringComparison.CurrentCultureIgnoreCase)))?.Element
                ?? throw new ArgumentException("Nothing on the screen is named or shows \"" + key + "\"" + (row > 0 ? " in row " + row : "") + ".");
        }

        /// <summary>Taps the element as a finger would: a button is clicked, a check box toggled, else the nearest tap gesture from it upwards runs; a row of a selectable list is selected.</summary>
        public static void Tap(string key, int row = 0) => Run(() =>
        {
            var e = Find(key, row);
            switch (e)
            {
                case Button b: b.SendClicked(); return;
                case ImageButton b: b.SendClicked(); return;
                case CheckBox c: c.IsChecked = !c.IsChecked; return;
            }
            for (var x = e; x != null && x is not Page; x = x.Parent)
            {
                if (x is VisualElement { IsEnabled: false }) throw new InvalidOperationException("\"" + key + "\" is disabled.");
                if (x is View v && v.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer tap)
                {
                    tap.SendTapped(v);
                    return;
                }
                if (x.Parent is SelectableItemsView list && list.SelectionMode != SelectionMode.None)
                {
                    list.SelectedItem = x.BindingContext;
                    return;
                }
            }
            throw new InvalidOperationException("Tapping \"" + key + "\" does nothing.");
        });

        static InputView Input(string key, int row)
        {
            var e = key == null ? lastTyped : Find(key, row);
            return e as InputView ?? Elements().Select(s => s.Element).OfType<InputView>().FirstOrDefault(i => IsIn(i, e))
                ?? throw new ArgumentException("\"" + key + "\" is not an entry.");
        }

        /// <summary>Types the text into the entry, editor or search bar found by x:Name or placeholder (its text is replaced).</summary>
        public static void Type(string key, string text, int row = 0) => Run(() =>
        {
            lastTyped = Input(key, row);
            if (lastTyped.IsReadOnly) throw new InvalidOperationException("\"" + key + "\" is read-only.");
            lastTyped.GetType().GetProperty("Text").SetValue(lastTyped, text);
        });

        /// <summary>Presses the keyboard's done/search key on the entry (default: the last one typed into).</summary>
        public static void Done(string key = null, int row = 0) => Run(() =>
        {
            switch (lastTyped = Input(key, row))
            {
                case Entry entry: entry.SendCompleted(); break;
                case Editor editor: editor.SendCompleted(); break;
                case SearchBar search: search.OnSearchButtonPressed(); break;
            }
        });

        /// <summary>The phone's back button: the top page may handle it; else the app goes to the background.</summary>
        public static void Back() => Run(() =>
        {
            if (!TopPage.SendBackButtonPressed()) Show("back: the app goes to the background");
        });

        /// <summary>Pulls the page's list down, as to refresh it.</summary>
        public static void Pull() => Run(() =>
            (Elements().Select(s => s.Element).OfType<RefreshView>().FirstOrDefault() ?? throw new InvalidOperationException("Nothing to pull here.")).IsRefreshing = true);

        /// <summary>Scrolls the page's list to its end (the list is told its last rows are reached).</summary>
        public static void Scroll() => Run(() =>
            (Elements().Select(s => s.Element).OfType<ItemsView>().FirstOrDefault() ?? throw new InvalidOperationException("Nothing to scroll here.")).SendRemainingItemsThresholdReached());
    }
}
