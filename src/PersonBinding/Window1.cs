/*
 * Builds the window and the application from compiled markup and wires a list of people to buttons
 * that act on its collection view. Loading the window markup hands each named element to Connect,
 * which stores controls in fields and hooks Loaded. Window1_Loaded then installs the style
 * selector and the click handlers, so it relies on Connect having run first. Every handler reaches
 * the people through gridPanel.DataContext and reads or changes the current item, sort and filter
 * of that collection's view. MyApp registers the resource loader, hooks start-up to open Window1
 * and loads its own markup. ResourceLoader serves the embedded streams that both classes parse.
 */
namespace PersonBinding {
    public class Window1 : System.Windows.Window, System.Windows.Serialization.IPageConnector {
        protected internal System.Windows.Controls.GridPanel gridPanel;
        protected internal System.Windows.Controls.ListBox personsListBox;
        protected internal System.Windows.Controls.Button showButton;
        protected internal System.Windows.Controls.Button birthdayButton;
        protected internal System.Windows.Controls.Button addPersonButton;
        protected internal System.Windows.Controls.Button sortButton;
        protected internal System.Windows.Controls.Button filterButton;
        public Window1(System.Threading.UIContext context) : 
                base(context) {
            this._InitializeThis();
        }
        public Window1() {
            this._InitializeThis();
        }
        private MyApp Application {
            get {
                return ((MyApp)(System.Windows.Application.Current));
            }
        }
        /// <summary>
        /// Reads the compiled window markup from the embedded resources and has the parser build
        /// the content onto this instance, passing named elements back through Connect.
        /// </summary>
        private void _InitializeThis() {
            System.IO.MemoryStream memory = Generated.ResourceLoader.GetStreamResource("PersonBinding.g", "window1.baml");
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Windows.Serialization.ParserContext parserContext = new System.Windows.Serialization.ParserContext();
            parserContext.BaseURI = "";
            System.Windows.Serialization.Parser.LoadBaml(memory, this, parserContext, assembly, null);
        }
        bool System.Windows.Serialization.IPageConnector.Connect(string id, object target) {
            // The root window, identified as _El1_, gets its Loaded handler and returns true.
            // Control ids only fill their field and return false, as does any unrecognised id.
            switch (id) {
                case "_El1_":
                    ((System.Windows.Window)(target)).Loaded += new System.EventHandler(this.Window1_Loaded);
                    return true;
                case "gridPanel":
                    this.gridPanel = ((System.Windows.Controls.GridPanel)(target));
                    return false;
                case "personsListBox":
                    this.personsListBox = ((System.Windows.Controls.ListBox)(target));
                    return false;
                case "showButton":
                    this.showButton = ((System.Windows.Controls.Button)(target));
                    return false;
                case "birthdayButton":
                    this.birthdayButton = ((System.Windows.Controls.Button)(target));
                    return false;
                case "addPersonButton":
                    this.addPersonButton = ((System.Windows.Controls.Button)(target));
                    return false;
                case "sortButton":
                    this.sortButton = ((System.Windows.Controls.Button)(target));
                    return false;
                case "filterButton":
                    this.filterButton = ((System.Windows.Controls.Button)(target));
                    return false;
            }
            return false;
        }
        private void Window1_Loaded(object sender, System.EventArgs e) {
            // Both styles are looked up in the window's resources, so the markup has to define
            // PersonStyle and OldPersonStyle.
            System.Windows.Style youngStyle = ((System.Windows.Style)(this.Resources["PersonStyle"]));
            System.Windows.Style oldStyle = ((System.Windows.Style)(this.Resources["OldPersonStyle"]));
            this.personsListBox.ItemStyleSelector = new PersonStyleSelector(youngStyle, oldStyle);
            // Click handlers are attached here rather than in Connect because the button fields
            // are filled by the time Loaded runs.
            this.showButton.Click += new System.Windows.Controls.ClickEventHandler(this.showButton_Click);
            this.birthdayButton.Click += new System.Windows.Controls.ClickEventHandler(this.birthdayButton_Click);
            this.addPersonButton.Click += new System.Windows.Controls.ClickEventHandler(this.addPersonButton_Click);
            this.sortButton.Click += new System.Windows.Controls.ClickEventHandler(this.sortButton_Click);
            this.filterButton.Click += new System.Windows.Controls.ClickEventHandler(this.filterButton_Click);
        }
        private void showButton_Click(object sender, System.Windows.Controls.ClickEventArgs e) {
            // Fetches the collection view for the grid's data context and reports the person at
            // the view's current position.
            System.Windows.Data.ArrayListCollectionView view = ((System.Windows.Data.ArrayListCollectionView)(System.Windows.Data.Binding.GetView(this.gridPanel.DataContext)));
            Person person = ((Person)(view.CurrentItem.Current));
            System.Windows.MessageBox.Show(string.Format("Name is \'{0}\' and you are {1} years old", person.Name, person.Age));
        }
        private void birthdayButton_Click(object sender, System.Windows.Controls.ClickEventArgs e) {
            System.Windows.Data.ArrayListCollectionView view = ((System.Windows.Data.ArrayListCollectionView)(System.Windows.Data.Binding.GetView(this.gridPanel.DataContext)));
            Person person = ((Person)(view.CurrentItem.Current));
            // Going through the Age setter raises PropertyChanged, so anything bound to that
            // person's age sees the new value.
            person.Age = (person.Age + 1);
        }
        /// <summary>
        /// Adds to the source collection itself rather than to the view, which works only while the
        /// data context is a PersonsSource. The new 34-year-old passes the adult filter.
        /// </summary>
        private void addPersonButton_Click(object sender, System.Windows.Controls.ClickEventArgs e) {
            ((PersonsSource)(this.gridPanel.DataContext)).Add(new Person("Chris", 34));
        }
        private void sortButton_Click(object sender, System.Windows.Controls.ClickEventArgs e) {
            System.Windows.Data.ArrayListCollectionView view = ((System.Windows.Data.ArrayListCollectionView)(System.Windows.Data.Binding.GetView(this.gridPanel.DataContext)));
            // Each click toggles the sort: the first click installs PersonSorter, and the next
            // clears the custom sort. Refresh then makes the view recompute with the new setting.
            if ((view.CustomSort == null)) {
                view.CustomSort = new PersonSorter();
            }
            else {
                view.CustomSort = null;
            }
            view.Refresh();
        }
        private void filterButton_Click(object sender, System.Windows.Controls.ClickEventArgs e) {
            System.Windows.Data.ArrayListCollectionView view = ((System.Windows.Data.ArrayListCollectionView)(System.Windows.Data.Binding.GetView(this.gridPanel.DataContext)));
            // Toggles the adult filter the same way; while it is on, the seeded John and Tom are
            // hidden.
            if ((view.CustomFilter == null)) {
                view.CustomFilter = new PersonFilter();
            }
            else {
                view.CustomFilter = null;
            }
            view.Refresh();
        }
        private void refreshButton_Click(object sender, System.Windows.Controls.ClickEventArgs e) {
            System.Windows.Data.ArrayListCollectionView view = ((System.Windows.Data.ArrayListCollectionView)(System.Windows.Data.Binding.GetView(this.gridPanel.DataContext)));
            view.Refresh();
        }
    }
    
    
    public class MyApp : System.Windows.Application {
        public MyApp() {
            this._InitializeThis();
        }
        private void _InitializeThis() {
            // The loader is registered before any markup is parsed, and StartingUp is hooked
            // before Run, so the window is created once the application starts.
            System.Windows.Resources.ResourceLoaderService resources = ((System.Windows.Resources.ResourceLoaderService)(this.GetService(typeof(System.Windows.Resources.ResourceLoaderService))));
            resources.RegisterResourceLoader(new Generated.ResourceLoader());
            this.StartingUp += new System.Windows.Application.StartingUpCancelEventHandler(this.AppStartingUp);
            // Loads the application's own compiled markup onto this instance through the same
            // static resource manager that the window uses.
            System.IO.MemoryStream memory = Generated.ResourceLoader.GetStreamResource("PersonBinding.g", "myapp.baml");
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Windows.Serialization.ParserContext parserContext = new System.Windows.Serialization.ParserContext();
            parserContext.BaseURI = "";
            System.Windows.Serialization.Parser.LoadBaml(memory, this, parserContext, assembly, null);
        }
        private void AppStartingUp(object sender, System.Windows.StartingUpCancelEventArgs e) {
            System.Windows.Window window1 = new PersonBinding.Window1();
            window1.Show();
        }
    }
}
namespace Generated {
    public sealed class ResourceLoader : System.Windows.Resources.IResourceLoader {
        /// <summary>
        /// One manager is shared by every call and created on the first call, so the base name
        /// passed then fixes which resource set all later calls read.
        /// </summary>
        private static System.Windows.Resources.TrustedResourceManager _resourceManager;
        internal static System.IO.MemoryStream GetStreamResource(string baseName, string resId) {
            if ((_resourceManager == null)) {
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                _resourceManager = new System.Windows.Resources.TrustedResourceManager(baseName, executingAssembly);
            }
            // The resource is expected to be a byte array, and each request wraps it in a new
            // stream.
            byte[] bytes = ((byte[])(_resourceManager.GetObject(resId)));
            return new System.IO.MemoryStream(bytes);
        }
        object System.Windows.Resources.IResourceLoader.LoadResource(string resId) {
            // Only two ids are known: window1.xaml yields a fresh Window1, and app.ico yields its
            // bytes as a stream tagged as an icon. Any other id yields null.
            switch (resId) {
                case "window1.xaml":
                    return new PersonBinding.Window1();
                case "app.ico":
                    System.IO.MemoryStream memory = GetStreamResource("PersonBinding.g", resId);
                    System.Windows.Resources.StreamResourceInfo resourceInfo = new System.Windows.Resources.StreamResourceInfo();
                    resourceInfo.Stream = memory;
                    resourceInfo.ContentType = "image/ico";
                    return resourceInfo;
            }
            return null;
        }
    }
}
