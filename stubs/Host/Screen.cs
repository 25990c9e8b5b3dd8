// Stand-in for the phone's renderer and screen: it runs the page life cycle that a renderer runs,
// answers alerts, shows the visible page as text and carries out a person's taps and typing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microcharts.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace AppEmbaixada.Host
{
    public class Screen
    {
        static Screen current;

        readonly TextWriter output;
        Application app;
        List<Page> shown = new List<Page>();
        bool syncing, dirty;

        /// <summary>The alerts shown so far, as "title: message".</summary>
        public List<string> Alerts { get; } = new List<string>();

        public Screen(TextWriter output)
        {
            this.output = output;
        }

        /// <summary>Starts the app against the web API at apiUrl, as the phone starts it.</summary>
        public void Start(string apiUrl)
        {
            if (current == null)
            {
                Device.PlatformServices = new PlatformServices();
                Device.Info = new PhoneInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.Register<SystemResources>();
                MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Screen), Page.AlertSignalName, (page, alert) => current.Alert(alert));
            }
            current = this;

            AppEmbaixada.App.ApiUrl = apiUrl;
            app = new AppEmbaixada.App();
            app.PropertyChanged += (sender, e) => OnChanged(e.PropertyName);
            Sync();
            output.WriteLine(Render());
        }

        void Alert(AlertArguments alert)
        {
            Alerts.Add(alert.Title + ": " + alert.Message);
            output.WriteLine("[alert] " + alert.Title + ": " + alert.Message + " [" + (alert.Accept ?? alert.Cancel) + "]");
            // Every alert is accepted at once with true, unlike a device, where DisplayAlert waits
            // until a person taps a button.
            alert.SetResult(true);
        }

        void OnChanged(string property)
        {
            if (property == "MainPage" || property == "Detail" || property == "CurrentPage")
                Sync();
        }

        /// <summary>
        /// The renderer's part: the pages that became visible are made platform-enabled and sent
        /// Appearing, the ones that were replaced Disappearing.
        /// </summary>
        void Sync()
        {
            if (syncing)
            {
                dirty = true;
                return;
            }
            syncing = true;
            try
            {
                do
                {
                    dirty = false;
                    var old = shown;
                    shown = Visible(app.MainPage).ToList();
                    foreach (var page in old.Where(p => !shown.Contains(p)).Reverse())
                        page.SendDisappearing();
                    foreach (var page in shown.Where(p => !old.Contains(p)))
                    {
                        page.IsPlatformEnabled = true;
                        page.PropertyChanged -= OnPageChanged;
                        page.PropertyChanged += OnPageChanged;
                        page.SendAppearing();
                    }
                } while (dirty);
            }
            finally
            {
                syncing = false;
            }
        }

        void OnPageChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) => OnChanged(e.PropertyName);

        static IEnumerable<Page> Visible(Page page)
        {
            while (page != null)
            {
                yield return page;
                // Only the MainPage chain is followed, so pages pushed with PushModalAsync are
                // never shown or sent Appearing here, unlike a device, which shows them.
                page = page is FlyoutPage flyout ? flyout.Detail
                    : page is NavigationPage navigation ? navigation.CurrentPage
                    : page is TabbedPage tabbed ? tabbed.CurrentPage
                    : null;
            }
        }

        /// <summary>Carries out one command: tap TEXT, type NAME TEXT or back.</summary>
        public void Run(string command)
        {
            var words = command.Trim().Split(' ', 2);
            var rest = words.Length > 1 ? words[1] : "";
            var field = rest.Split(' ', 2);
            try
            {
                bool done = words[0] switch
                {
                    "tap" => Tap(rest),
                    "type" => Type(field[0], field.Length > 1 ? field[1] : ""),
                    "back" => Back(),
                    _ => throw new ArgumentException("commands: tap TEXT, type NAME TEXT, back, quit")
                };
                if (!done)
                    output.WriteLine("[not found] " + command.Trim());
            }
            catch (Exception ex)
            {
                output.WriteLine("[error] " + ex.Message);
            }
            Sync();
            output.WriteLine(Render());
        }

        bool Tap(string text)
        {
            var button = Views().OfType<Button>().FirstOrDefault(b => b.Text == text);
            if (button != null)
            {
                button.SendClicked();
                return true;
            }
            var tabbed = shown.OfType<TabbedPage>().LastOrDefault();
            var tab = tabbed?.Children.FirstOrDefault(p => p.Title == text);
            if (tab != null)
            {
                tabbed.CurrentPage = tab;
                return true;
            }
            foreach (var list in Views().OfType<ListView>().Concat(Menus()))
            {
                var item = Rows(list).FirstOrDefault(r => r.Labels.Contains(text)).Item;
                if (item != null)
                {
                    // Setting SelectedItem raises ItemSelected as a tap would, but ItemTapped,
                    // which a device raises on every tap, never fires here.
                    list.SelectedItem = item;
                    return true;
                }
            }
            return false;
        }

        bool Type(string name, string text)
        {
            foreach (var view in Views())
            {
                if (view is InputView input && (view.StyleId == name || input.Placeholder == name))
                    input.Text = text;
                else if (view is Picker picker && (view.StyleId == name || picker.Title == name))
                    picker.SelectedIndex = picker.Items.IndexOf(text);
                else if (view is DatePicker date && view.StyleId == name)
                    date.Date = DateTime.ParseExact(text, date.Format, CultureInfo.InvariantCulture);
                else
                    continue;
                return true;
            }
            return false;
        }

        bool Back()
        {
            var navigation = shown.OfType<NavigationPage>().LastOrDefault();
            if (navigation == null || navigation.Navigation.NavigationStack.Count < 2)
                return false;
            navigation.PopAsync();
            return true;
        }

        /// <summary>The visible page as text: title, menu, tabs, then each view in order.</summary>
        public string Render()
        {
            var text = new StringBuilder();
            text.AppendLine("== " + shown.FirstOrDefault(p => !(p is FlyoutPage || p is NavigationPage))?.Title);
            foreach (var list in Menus())
                text.AppendLine("menu: " + string.Join(" | ", Rows(list).Select(r => string.Join(" ", r.Labels))));
            foreach (var tabbed in shown.OfType<TabbedPage>())
                text.AppendLine("tabs: " + string.Join(" | ", tabbed.Children.Select(p => p == tabbed.CurrentPage ? "[" + p.Title + "]" : p.Title)));
            foreach (var view in Views())
            {
                var line = view switch
                {
                    Label label => Text(label),
                    InputView input => (input is SearchBar ? "search " : "entry ") + (input.Placeholder ?? input.StyleId) + ": " + input.Text,
                    Button button => "button: " + button.Text,
                    Picker picker => "picker " + picker.Title + ": " + (picker.SelectedIndex < 0 ? "" : picker.Items[picker.SelectedIndex]),
                    DatePicker date => "date " + date.StyleId + ": " + date.Date.ToString(date.Format, CultureInfo.InvariantCulture),
                    ListView list => string.Join(Environment.NewLine, Rows(list).Select(r => "row: " + string.Join(" | ", r.Labels)).DefaultIfEmpty("(empty list)")),
                    ChartView chart => "chart: " + string.Join(", ", chart.Chart?.Entries.Select(e => e.Label + " " + e.ValueLabel) ?? new string[0]),
                    _ => null
                };
                if (!string.IsNullOrEmpty(line))
                    text.AppendLine(line);
            }
            return text.ToString();
        }

        IEnumerable<ListView> Menus() => shown.OfType<FlyoutPage>().SelectMany(f => Descendants(f.Flyout)).OfType<ListView>();

        IEnumerable<Element> Views() => shown.Count == 0 ? new Element[0] : Descendants(shown.Last());

        /// <summary>The element's views in order; a list's rows are read by Rows, not here.</summary>
        static IEnumerable<Element> Descendants(Element element)
        {
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                yield return child;
                if (!(child is ListView))
                    foreach (var descendant in Descendants(child))
                        yield return descendant;
            }
        }

        /// <summary>Each item of the list with the texts of the labels in its row.</summary>
        static IEnumerable<(object Item, List<string> Labels)> Rows(ListView list)
        {
            foreach (var item in list.ItemsSource ?? new object[0])
            {
                var cell = (Cell)list.ItemTemplate.CreateContent();
                cell.BindingContext = item;
                var labels = cell is ViewCell row ? Descendants(row).OfType<Label>().Select(Text).Where(t => !string.IsNullOrEmpty(t)).ToList() : new List<string>();
                yield return (item, labels);
            }
        }

        static string Text(Label label) =>
            label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
    }
}
