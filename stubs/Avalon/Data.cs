// Plain stand-in of Avalon's data binding (pre-release WinFX, served by no registry): only what PersonBinding,
// its view and the stand-in's controls call.
namespace System.Windows.Data {
    using System.Collections;

    public interface IContains {
        bool Contains(object item);
    }

    public interface IDataTransformer {
        object Transform(object obj, System.Windows.DependencyProperty dp, System.Globalization.CultureInfo culture);
    }

    // An ArrayList that tells its views when an item is added.
    public class ArrayListDataCollection : ArrayList {
        internal event System.EventHandler Added;
        public override int Add(object value) {
            int index = base.Add(value);
            if ((this.Added != null)) {
                this.Added(this, System.EventArgs.Empty);
            }
            return index;
        }
    }

    // The list's items, less those CustomFilter does not contain, in CustomSort order, as of the last Refresh.
    public class ArrayListCollectionView {
        public IComparer CustomSort;
        public IContains CustomFilter;
        internal ArrayList Items;
        internal object Selected;
        private ArrayList list;
        public ArrayListCollectionView(ArrayList list) {
            this.list = list;
            ArrayListDataCollection collection = (list as ArrayListDataCollection);
            if ((collection != null)) {
                collection.Added += new System.EventHandler(this.ListAdded);
            }
            this.Refresh();
        }
        private void ListAdded(object sender, System.EventArgs e) {
            this.Refresh();
        }
        public void Refresh() {
            ArrayList items = new ArrayList();
            foreach (object item in this.list) {
                if (((this.CustomFilter == null) || this.CustomFilter.Contains(item))) {
                    items.Add(item);
                }
            }
            if ((this.CustomSort != null)) {
                items.Sort(this.CustomSort);
            }
            this.Items = items;
        }
        // The view is its own cursor: CurrentItem.Current.
        public ArrayListCollectionView CurrentItem {
            get {
                return this;
            }
        }
        // The selected item, or the first where none is selected or the selected one has left the view.
        public object Current {
            get {
                if (((this.Selected != null) && this.Items.Contains(this.Selected))) {
                    return this.Selected;
                }
                if ((this.Items.Count > 0)) {
                    return this.Items[0];
                }
                return null;
            }
        }
    }

    public class Binding {
        private static Hashtable views = new Hashtable();
        public string Path;
        public IDataTransformer Transformer;
        // The one view of a collection, the same on every call.
        public static ArrayListCollectionView GetView(object collection) {
            if ((views[collection] == null)) {
                views[collection] = new ArrayListCollectionView(((ArrayList)(collection)));
            }
            return ((ArrayListCollectionView)(views[collection]));
        }
        // A literal is its own value; a binding reads Path from the item, through the Transformer where there is one.
        internal static object Read(object value, object item, string property) {
            Binding binding = (value as Binding);
            if ((binding == null)) {
                return value;
            }
            object result = item.GetType().GetProperty(binding.Path).GetValue(item, null);
            if ((binding.Transformer != null)) {
                System.Windows.DependencyProperty dp = new System.Windows.DependencyProperty();
                dp.Name = property;
                result = binding.Transformer.Transform(result, dp, System.Globalization.CultureInfo.CurrentCulture);
            }
            return result;
        }
    }
}
