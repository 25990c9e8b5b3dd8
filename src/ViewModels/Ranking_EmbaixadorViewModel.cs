/*
 * List view model for the members' ranking rows.
 */
using AppEmbaixada.Models;

namespace AppEmbaixada.ViewModels
{
    public class Ranking_EmbaixadorViewModel : ItemsViewModel<Ranking_Embaixador> { }
}
