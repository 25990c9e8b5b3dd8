/*
 * Menu shell: each menu selection creates a new instance of the item's target page by reflection,
 * gives it the item's title, shows it as the detail inside a new NavigationPage, and closes the
 * menu.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppEmbaixada.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Master : MasterDetailPage
    {
        public Master()
        {
            InitializeComponent();
            MasterPage.ListView.ItemSelected += ListView_ItemSelected;
        }

        void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as MasterMenuItem;
            if (item == null)
                return;

            // TargetType needs a public parameterless constructor; a new page each time means list
            // pages start empty and load again.
            var page = (Page)Activator.CreateInstance(item.TargetType);
            page.Title = item.Title;

            Detail = new NavigationPage(page);
            IsPresented = false;

            // Clearing lets the same item be chosen again; it re-raises ItemSelected with null,
            // which the check above ignores.
            MasterPage.ListView.SelectedItem = null;
        }
    }
}
