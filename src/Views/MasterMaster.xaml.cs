/*
 * Builds the side menu page and its item list. A private view model fills an observable collection
 * of MasterMenuItem entries, adding one more when the login view model's Posto matches either of
 * two exact strings. The page uses that view model as its BindingContext, so the ListView's
 * ItemsSource binding on MenuItems resolves against it. InitializeComponent either loads the
 * markup at runtime or builds the same tree in code: a header grid with an image, a footer label,
 * and a template whose cells show each item's Icone and Title. The constructor must run
 * InitializeComponent first, because only then does MenuItemsListView exist to be copied into the
 * public ListView field.
 */
#pragma warning disable 1591

using System;
using System.Linq;
using System.Reflection;

namespace AppEmbaixada.Views {
    
    
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("D:\\Documentos\\source\\repos\\AppEmbaixada\\AppEmbaixada\\AppEmbaixada\\Views\\MasterMaster.xam" +
        "l")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public class MasterMaster : global::Xamarin.Forms.ContentPage {
        /// <summary>
        /// Public alias of the private MenuItemsListView, assigned in the constructor, so code
        /// outside the page can reach the menu list; it stays null until the constructor finishes.
        /// </summary>
        public global::Xamarin.Forms.ListView ListView;
        /// <summary>
        /// Binding source for the page; it is created once per page instance, so the menu entries
        /// are fixed when the page is built.
        /// </summary>
        private class MasterMasterViewModel : System.ComponentModel.INotifyPropertyChanged
        {
            /// <summary>
            /// The setter raises no PropertyChanged, so replacing the collection would not refresh
            /// the list; changing the existing collection does, because ObservableCollection
            /// reports its own inserts and removals.
            /// </summary>
            public System.Collections.ObjectModel.ObservableCollection<MasterMenuItem> MenuItems { get; set; }

            public MasterMasterViewModel()
            {
                // Only Posto is read, right after construction, so whatever value LoginViewModel
                // holds at that moment decides whether the extra entry appears.
                ViewModels.LoginViewModel lg = new ViewModels.LoginViewModel();



                // Id 2 is left out here and is used only by the conditional entry below, so the
                // base list has seven items with Ids 0, 1, 3, 4, 5, 6 and 7.
                MenuItems = new System.Collections.ObjectModel.ObservableCollection<MasterMenuItem>(new[]
                {
                    new MasterMenuItem { Id = 0, Title = "Home", Icone = "homepage.png", TargetType = typeof(MasterDetail)  },
                    new MasterMenuItem { Id = 1, Title = "Embaixadas", Icone = "crown_m.png", TargetType = typeof(Views.Embaixadas.ListaEmbaixadas) },
                    new MasterMenuItem { Id = 3, Title = "Ranking Embaixadas", Icone = "cup.png", TargetType = typeof(Views.Ranking.RankingEmbaixada)  },
                    new MasterMenuItem { Id = 4, Title = "Ranking Embaixadores", Icone = "medal.png", TargetType = typeof(Views.Ranking.RankingEmbaixador)  },
                    new MasterMenuItem { Id = 5, Title = "Eventos", Icone = "calendar.png", TargetType = typeof(Views.Eventos.ListaEventos)  },
                    new MasterMenuItem { Id = 6, Title = "Estudos", Icone = "book.png", TargetType = typeof(Views.Estudo.ListaEstudos)  },
                    new MasterMenuItem { Id = 7, Title = "Sobre", Icone = "information.png", TargetType = typeof(AboutPage) }

                });


                // String == is an exact, case-sensitive match that also accepts null, so "pastor"
                // or a null Posto leaves the seven-item list unchanged.
                if(lg.Posto == "Conselheiro(a)" || lg.Posto == "Pastor")
                {
                    // Inserting at index 2 puts this entry directly under Embaixadas, so Id 2 lands in
                    // the list between Ids 1 and 3 and the visible order follows the Ids.
                    // Consumers must therefore look items up by Id, not by list position, since
                    // positions shift by one when this branch runs.
                    MenuItems.Insert(2, new MasterMenuItem { Id = 2, Title = "Minha Embaixada", Icone = "team.png", TargetType = typeof(Views.Home) });
                }


            }
            #region INotifyPropertyChanged Implementation
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// When called without an argument, CallerMemberName fills propertyName with the name
            /// of the calling member.
            /// </summary>
            void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
            {
                if (PropertyChanged == null)
                    return;

                PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
            #endregion
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.ListView MenuItemsListView;
        
        /// <summary>
        /// The order of steps matters: InitializeComponent creates MenuItemsListView, the binding
        /// context then supplies MenuItems, and only after that is the list copied into ListView.
        /// </summary>
        public MasterMaster() {
            this.InitializeComponent();
			// Set after the view tree exists, so the ItemsSource binding created during
			// initialization is resolved against this view model.
			this.BindingContext = new MasterMasterViewModel();
			ListView = MenuItemsListView;
			}
        
        /// <summary>
        /// Takes the runtime path when a resource loader or file provider supplies markup for this
        /// type; otherwise it builds the header, footer and template in code. Both paths end with
        /// MenuItemsListView assigned.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            if (global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(new global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery{AssemblyName = typeof(MasterMaster).GetTypeInfo().Assembly.GetName(), ResourcePath = "Views/MasterMaster.xaml", Instance = this})) {
                __InitComponentRuntime();
                return;
            }
            if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(this.GetType()) != null) {
                __InitComponentRuntime();
                return;
            }
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension1 = new global::Xamarin.Forms.Xaml.BindingExtension();
            global::Xamarin.Forms.RowDefinition __rd2 = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.RowDefinition __rd3 = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.RowDefinition __rd4 = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.RowDefinition __rd5 = new global::Xamarin.Forms.RowDefinition();
            global::Xamarin.Forms.ColumnDefinition __cd1 = new global::Xamarin.Forms.ColumnDefinition();
            global::Xamarin.Forms.ColumnDefinition __cd2 = new global::Xamarin.Forms.ColumnDefinition();
            global::Xamarin.Forms.ColumnDefinition __cd3 = new global::Xamarin.Forms.ColumnDefinition();
            global::Xamarin.Forms.ColumnDefinition __cd4 = new global::Xamarin.Forms.ColumnDefinition();
            global::Xamarin.Forms.Image __image1 = new global::Xamarin.Forms.Image();
            global::Xamarin.Forms.Grid __grid2 = new global::Xamarin.Forms.Grid();
            global::Xamarin.Forms.Xaml.DynamicResourceExtension __DynamicResourceExtension1 = new global::Xamarin.Forms.Xaml.DynamicResourceExtension();
            global::Xamarin.Forms.Label __label1 = new global::Xamarin.Forms.Label();
            global::Xamarin.Forms.StackLayout __stackLayout1 = new global::Xamarin.Forms.StackLayout();
            global::Xamarin.Forms.DataTemplate __dataTemplate1 = new global::Xamarin.Forms.DataTemplate();
            global::Xamarin.Forms.ListView __listView1 = new global::Xamarin.Forms.ListView();
            global::Xamarin.Forms.StackLayout __stackLayout2 = new global::Xamarin.Forms.StackLayout();
            global::AppEmbaixada.Views.MasterMaster __root = this;
            global::Xamarin.Forms.Internals.NameScope __nameScope1 = new global::Xamarin.Forms.Internals.NameScope();
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(__root, __nameScope1);
            ((global::Xamarin.Forms.Internals.INameScope)__nameScope1).RegisterName ("MenuItemsListView", __listView1);
            if (__listView1.StyleId == null) {
                __listView1.StyleId = "MenuItemsListView";
            }
            this.MenuItemsListView = __listView1;
            __root.SetValue(global::Xamarin.Forms.Page.TitleProperty, "Master");
            __listView1.SetValue(global::Xamarin.Forms.ListView.SeparatorVisibilityProperty, global::Xamarin.Forms.SeparatorVisibility.None);
            __listView1.SetValue(global::Xamarin.Forms.ListView.HasUnevenRowsProperty, true);
            __listView1.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color(1, 0.5254902243614197, 0, 1));
            __BindingExtension1.Path = "MenuItems";
            var __BindingBase1 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension1).ProvideValue(null);
            __listView1.SetBinding(global::Xamarin.Forms.ItemsView<global::Xamarin.Forms.Cell>.ItemsSourceProperty, __BindingBase1);
            __grid2.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color(1, 0.5254902243614197, 0, 1));
            __rd2.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("5"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>) __grid2.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add(__rd2);
            __rd3.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("5"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>) __grid2.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add(__rd3);
            __rd4.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("100"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>) __grid2.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add(__rd4);
            __rd5.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("10"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>) __grid2.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add(__rd5);
            __cd1.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("5"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>) __grid2.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(__cd1);
            __cd2.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>) __grid2.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(__cd2);
            __cd3.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("5"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>) __grid2.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(__cd3);
            __cd4.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("5"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>) __grid2.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(__cd4);
            __image1.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            __image1.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
            __image1.SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("icon.png"));
            __grid2.Children.Add(__image1);
            __listView1.SetValue(global::Xamarin.Forms.ListView.HeaderProperty, __grid2);
            __stackLayout1.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(10, 5, 0, 5));
            __label1.SetValue(global::Xamarin.Forms.Label.TextProperty, "Coordenação Regional - Serra Azul");
            __label1.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            __DynamicResourceExtension1.Key = "SubtitleStyle";
            var __serviceProvider1 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
            var __valueTargetProvider1 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{__label1, __stackLayout1, __listView1, __stackLayout2, __root}, global::Xamarin.Forms.VisualElement.StyleProperty, __nameScope1);
            __serviceProvider1.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), __valueTargetProvider1);
            __serviceProvider1.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), __valueTargetProvider1);
            var __namespaceResolver1 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
            __namespaceResolver1.Add("", "http://xamarin.com/schemas/2014/forms");
            __namespaceResolver1.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            __serviceProvider1.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__namespaceResolver1, typeof(global::AppEmbaixada.Views.MasterMaster).GetTypeInfo().Assembly));
            __serviceProvider1.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(36, 27)));
            var __DynamicResourceExtension1_value = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.Internals.DynamicResource>)__DynamicResourceExtension1).ProvideValue(__serviceProvider1);
            ((global::Xamarin.Forms.Internals.IDynamicResourceHandler)__label1).SetDynamicResource(global::Xamarin.Forms.VisualElement.StyleProperty, __DynamicResourceExtension1_value.Key);
            __stackLayout1.Children.Add(__label1);
            __listView1.SetValue(global::Xamarin.Forms.ListView.FooterProperty, __stackLayout1);
            var __dataTemplate = __dataTemplate1;
            var __dataTemplateRoot = new global::System.Func<object>(new global::AppEmbaixada.Views.MasterMaster.MenuItemTemplateLoader() {
                parentValues = new object[]{__dataTemplate1, __listView1, __stackLayout2, __root}
                , root = __root
                }.LoadDataTemplate);
            ((global::Xamarin.Forms.Internals.IDataTemplate)__dataTemplate).LoadTemplate = __dataTemplateRoot;
            __listView1.SetValue(global::Xamarin.Forms.ItemsView<global::Xamarin.Forms.Cell>.ItemTemplateProperty, __dataTemplate1);
            __stackLayout2.Children.Add(__listView1);
            __root.SetValue(global::Xamarin.Forms.ContentPage.ContentProperty, __stackLayout2);
        }

        /// <summary>
        /// Loads the markup at runtime, then looks up the list view by its registered name, because
        /// this path has no direct reference to the created control.
        /// </summary>
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(MasterMaster));
            MenuItemsListView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ListView>(this, "MenuItemsListView");
        }
        
        /// <summary>
        /// Builds cells for the menu template; root and parentValues are filled when the template
        /// is created, before any cell is requested.
        /// </summary>
        private sealed class MenuItemTemplateLoader {
            public global::AppEmbaixada.Views.MasterMaster root;
            
            public object[] parentValues;
            
            /// <summary>
            /// Called once per displayed item, and each call returns a new ViewCell. The Icone and
            /// Title bindings resolve against the item the ListView assigns as the cell's context.
            /// </summary>
            public object LoadDataTemplate() {
                global::Xamarin.Forms.ColumnDefinition __cd1 = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition __cd2 = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension1 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Image __image1 = new global::Xamarin.Forms.Image();
                global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension2 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Label __label1 = new global::Xamarin.Forms.Label();
                global::Xamarin.Forms.Grid __grid1 = new global::Xamarin.Forms.Grid();
                global::Xamarin.Forms.ViewCell __viewCell1 = new global::Xamarin.Forms.ViewCell();
                global::Xamarin.Forms.Internals.NameScope __nameScope1 = new global::Xamarin.Forms.Internals.NameScope();
                global::Xamarin.Forms.Internals.NameScope.SetNameScope(__viewCell1, __nameScope1);
                __grid1.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(8, 20, 2, 10));
                __grid1.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color(0, 0.0941176488995552, 0.19607843458652496, 1));
                // The first column is a fixed 20 units for the icon, and the star column gives the
                // label the remaining width after the 8 and 2 units of side padding.
                __cd1.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("20"));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>) __grid1.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(__cd1);
                __cd2.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>) __grid1.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(__cd2);
                __BindingExtension1.Path = "Icone";
                var __BindingBase1 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension1).ProvideValue(null);
                __image1.SetBinding(global::Xamarin.Forms.Image.SourceProperty, __BindingBase1);
                __grid1.Children.Add(__image1);
                __label1.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                __BindingExtension2.Path = "Title";
                var __BindingBase2 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension2).ProvideValue(null);
                __label1.SetBinding(global::Xamarin.Forms.Label.TextProperty, __BindingBase2);
                __label1.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
                var __serviceProvider1 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                // Lists the cell's own elements before the ancestors in parentValues, so the
                // font-size conversion can walk outward from the label to the page.
                var __valueTargetProvider1 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{__label1, __grid1, __viewCell1}.Concat(parentValues).ToArray(), global::Xamarin.Forms.Label.FontSizeProperty, __nameScope1);
                __serviceProvider1.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), __valueTargetProvider1);
                __serviceProvider1.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), __valueTargetProvider1);
                var __namespaceResolver1 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                __namespaceResolver1.Add("", "http://xamarin.com/schemas/2014/forms");
                __namespaceResolver1.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                __serviceProvider1.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__namespaceResolver1, typeof(global::AppEmbaixada.Views.MasterMaster.MenuItemTemplateLoader).GetTypeInfo().Assembly));
                __serviceProvider1.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(49, 94)));
                // "Small" becomes a numeric size through the provider, which tells the converter
                // that the target is a Label.
                __label1.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)new global::Xamarin.Forms.FontSizeConverter()).ConvertFromInvariantString("Small", __serviceProvider1));
                __label1.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
                __grid1.Children.Add(__label1);
                __viewCell1.View = __grid1;
                return __viewCell1;
            }
        }
    }
    
    #region Classe auxiliar para o MasterMenuItem
    /// <summary>
    /// A single menu entry: an Id, a display title, an icon file name and the page type to open.
    /// </summary>
    public class MasterMenuItem
	{
		public MasterMenuItem()
		{
			// Defaults the target page, so an entry created without a TargetType still points to
			// MasterDetail.
			TargetType = typeof(MasterDetail);
		}
		/// <summary>
		/// Id identifies the entry, and the list position can differ from it because of the
		/// optional insert.
		/// </summary>
		public int Id { get; set; }
		public string Title { get; set; }
		public string Icone { get; set; }
		public Type TargetType { get; set; }
    }
    #endregion 
}
#pragma warning restore 1591
