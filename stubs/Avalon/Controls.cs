// Plain stand-in of Avalon's controls (pre-release WinFX, served by no registry): only what PersonBinding and
// its view call. Nothing is drawn: each control prints a line, and a typed line clicks a button or selects an item.
namespace System.Windows.Controls {
    using System.Windows.Data;

    public delegate void ClickEventHandler(object sender, ClickEventArgs e);

    public class ClickEventArgs : System.EventArgs {
    }

    public abstract class StyleSelector {
        public abstract System.Windows.Style SelectStyle(object item, System.Windows.FrameworkElement container);
    }

    public class GridPanel : System.Windows.FrameworkElement {
    }

    // A text of a style: each member holds a literal or a binding to the item that the style shows.
    public class Text : System.Windows.FrameworkElement {
        public object TextContent;
        public object Foreground;
    }

    public class Button : System.Windows.FrameworkElement {
        public string Content;
        public event ClickEventHandler Click;
        // A typed line equal to the button's ID clicks it.
        internal override void Input(string line) {
            if (((line == this.ID) && (this.Click != null))) {
                this.Click(this, new ClickEventArgs());
            }
        }
        internal override void Print() {
            System.Console.WriteLine("[" + this.ID + "] " + this.Content);
        }
    }

    public class ListBox : System.Windows.FrameworkElement {
        public StyleSelector ItemStyleSelector;
        // A typed number selects that item of the view, where there is one.
        internal override void Input(string line) {
            ArrayListCollectionView view = Binding.GetView(this.DataContext);
            int index;
            if (((int.TryParse(line, out index) && (index >= 0)) && (index < view.Items.Count))) {
                view.Selected = view.Items[index];
            }
        }
        // One line an item: its number, '*' on the current one, its style's ID and the style's texts read from it.
        internal override void Print() {
            ArrayListCollectionView view = Binding.GetView(this.DataContext);
            for (int index = 0; (index < view.Items.Count); index++) {
                object item = view.Items[index];
                System.Windows.Style style = this.ItemStyleSelector.SelectStyle(item, this);
                string line = (((item == view.Current) ? "* " : "  ") + index + " " + style.ID + ":");
                foreach (Text text in style.Children) {
                    line = (line + " " + Binding.Read(text.TextContent, item, "TextContent"));
                    if ((text.Foreground != null)) {
                        line = (line + " (" + Binding.Read(text.Foreground, item, "Foreground") + ")");
                    }
                }
                System.Console.WriteLine(line);
            }
        }
    }
}
