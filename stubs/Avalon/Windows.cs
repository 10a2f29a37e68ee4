// Plain stand-in of the pre-release Avalon (WinFX) API, which no registry serves: only the members that
// PersonBinding and its views call. It draws nothing: a shown window prints itself, typed lines are the message loop.
namespace System.ComponentModel {
    public interface IPropertyChange {
        event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}

namespace System.Threading {
    public class UIContext {
    }
}

namespace System.Windows.Media {
    public class Brush {
        private string name;
        internal Brush(string name) {
            this.name = name;
        }
        public override string ToString() {
            return this.name;
        }
    }

    public static class Brushes {
        public static readonly Brush Red = new Brush("Red");
        public static readonly Brush Green = new Brush("Green");
    }
}

namespace System.Windows {
    using System.Collections;
    using System.Windows.Resources;

    public class StartingUpCancelEventArgs : System.EventArgs {
    }

    public class Application {
        public delegate void StartingUpCancelEventHandler(object sender, StartingUpCancelEventArgs e);
        public static Application Current;
        public event Application.StartingUpCancelEventHandler StartingUp;
        internal ArrayList Windows = new ArrayList();
        private ResourceLoaderService resourceLoaderService = new ResourceLoaderService();
        public Application() {
            Application.Current = this;
        }
        public object GetService(System.Type serviceType) {
            if ((serviceType == typeof(ResourceLoaderService))) {
                return this.resourceLoaderService;
            }
            return null;
        }
        // Raises StartingUp, then hands each typed line to the shown windows, which print themselves again.
        public int Run(string[] args) {
            if ((this.StartingUp != null)) {
                this.StartingUp(this, new StartingUpCancelEventArgs());
            }
            string line;
            while (((line = System.Console.ReadLine()) != null)) {
                foreach (Window window in this.Windows) {
                    window.Input(line.Trim());
                }
                foreach (Window window in this.Windows) {
                    window.Print();
                }
            }
            return 0;
        }
    }

    public class FrameworkElement {
        public string ID;
        internal FrameworkElement Parent;
        internal ArrayList Children = new ArrayList();
        private object dataContext;
        // Where none is set, the data context is the parent's.
        public object DataContext {
            get {
                if (((this.dataContext == null) && (this.Parent != null))) {
                    return this.Parent.DataContext;
                }
                return this.dataContext;
            }
            set {
                this.dataContext = value;
            }
        }
        internal virtual void Input(string line) {
            foreach (FrameworkElement child in this.Children) {
                child.Input(line);
            }
        }
        internal virtual void Print() {
            foreach (FrameworkElement child in this.Children) {
                child.Print();
            }
        }
    }

    public class Window : FrameworkElement {
        public string Title;
        public Hashtable Resources = new Hashtable();
        private object icon;
        public event System.EventHandler Loaded;
        public Window() {
        }
        public Window(System.Threading.UIContext context) {
        }
        // The view names the icon; it is loaded through the application's ResourceLoaderService.
        public object Icon {
            get {
                return this.icon;
            }
            set {
                ResourceLoaderService service = ((ResourceLoaderService)(Application.Current.GetService(typeof(ResourceLoaderService))));
                this.icon = service.LoadResource(((string)(value)));
            }
        }
        public void Show() {
            if ((this.Loaded != null)) {
                this.Loaded(this, System.EventArgs.Empty);
            }
            Application.Current.Windows.Add(this);
            this.Print();
        }
        internal override void Print() {
            System.Console.WriteLine("== " + this.Title + " ==");
            base.Print();
        }
    }

    public class Style : FrameworkElement {
    }

    public class DependencyProperty {
        public string Name;
    }

    public class MessageBox {
        /// <summary>
        /// This stub writes the text as a console line, which the tests read back; the platform's
        /// MessageBox opens a modal dialog and waits for it to close.
        /// </summary>
        public static void Show(string text) {
            System.Console.WriteLine(text);
        }
    }
}
