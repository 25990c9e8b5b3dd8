/*
 * List view model for groups, loaded through the registered EmbaixadaDataStore.
 */
using AppEmbaixada.Models;

namespace AppEmbaixada.ViewModels
{
    public class EmbaixadaViewModel : ItemsViewModel<Embaixada> { }
}
