/*
 * Loads a list page's items by clearing Items and refilling it from the IDataStore of T that
 * DependencyService returns. IsBusy keeps two loads from overlapping, and a failure is only
 * written to the debug output, which leaves the list empty.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading.Tasks;
using AppEmbaixada.Services;
using Xamarin.Forms;

namespace AppEmbaixada.ViewModels
{
    /// <summary>
    /// A list page's items, loaded by LoadItemsCommand from the IDataStore of T that App
    /// registers with DependencyService.
    /// </summary>
    public class ItemsViewModel<T> : BaseViewModel
    {
        public ObservableCollection<T> Items { get; }
        public Command LoadItemsCommand { get; }

        public ItemsViewModel()
        {
            Items = new ObservableCollection<T>();
            // Execute starts the async load and returns before it finishes, so callers cannot wait
            // for the items.
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
        }

        async Task ExecuteLoadItemsCommand()
        {
            // A request made while a load is running is dropped, not queued.
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                // Items is cleared before the fetch, so a failed fetch leaves it empty and the
                // pages that load on Count == 0 try again the next time they appear.
                Items.Clear();
                var items = await DependencyService.Get<IDataStore<T>>().GetItemsAsync(true);
                foreach (var item in items)
                    Items.Add(item);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
            finally
            {
                // Runs on failure too, so a later load is not blocked by a stale IsBusy.
                IsBusy = false;
            }
        }
    }
}
