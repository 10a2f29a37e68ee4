// Plain stand-in of Avalon's view loader (pre-release WinFX, served by no registry): it reads the view's markup,
// which stands where compiled BAML stood, and builds the elements that it names.
namespace System.Windows.Serialization {
    using System.Reflection;
    using System.Xml;

    public interface IPageConnector {
        bool Connect(string id, object target);
    }

    public class ParserContext {
        public string BaseURI;
    }

    public class Parser {
        public static object LoadBaml(System.IO.Stream stream, object root, ParserContext parserContext, Assembly assembly, object unused) {
            XmlDocument document = new XmlDocument();
            document.Load(stream);
            Load(document.DocumentElement, root, root, assembly);
            return root;
        }
        // Sets the element's attributes, connects it by its ID, and loads its children into it or into root's Resources.
        private static void Load(XmlElement node, object element, object root, Assembly assembly) {
            foreach (XmlAttribute attribute in node.Attributes) {
                Set(element, attribute.Name, attribute.Value, root);
            }
            IPageConnector connector = (root as IPageConnector);
            if (((connector != null) && (node.GetAttribute("ID") != ""))) {
                connector.Connect(node.GetAttribute("ID"), element);
            }
            foreach (XmlNode child in node.ChildNodes) {
                XmlElement childNode = (child as XmlElement);
                if ((childNode == null)) {
                    continue;
                }
                if ((childNode.Name == "Window.Resources")) {
                    foreach (XmlElement resource in childNode.ChildNodes) {
                        ((System.Windows.Window)(root)).Resources[resource.GetAttribute("ID")] = Create(resource, root, assembly);
                    }
                }
                else {
                    System.Windows.FrameworkElement childElement = ((System.Windows.FrameworkElement)(Create(childNode, root, assembly)));
                    childElement.Parent = ((System.Windows.FrameworkElement)(element));
                    childElement.Parent.Children.Add(childElement);
                }
            }
        }
        // Creates the element named by the node, from the stand-in or from the given assembly.
        private static object Create(XmlElement node, object root, Assembly assembly) {
            foreach (Assembly source in new Assembly[] { typeof(Parser).Assembly, assembly }) {
                foreach (System.Type type in source.GetTypes()) {
                    if ((type.Name == node.Name)) {
                        object element = System.Activator.CreateInstance(type);
                        Load(node, element, root, assembly);
                        return element;
                    }
                }
            }
            throw new XmlException("Unknown element " + node.Name);
        }
        // "{Key}" names a resource of root, "*Bind(Path=...;Transformer={Key})" a binding; anything else is text.
        private static void Set(object element, string name, string text, object root) {
            object value = text;
            if (text.StartsWith("{")) {
                value = ((System.Windows.Window)(root)).Resources[text.Substring(1, (text.Length - 2))];
            }
            else if (text.StartsWith("*Bind(")) {
                value = new System.Windows.Data.Binding();
                foreach (string setting in text.Substring(6, (text.Length - 7)).Split(';')) {
                    string[] pair = setting.Split('=');
                    Set(value, pair[0], pair[1], root);
                }
            }
            PropertyInfo property = element.GetType().GetProperty(name);
            FieldInfo field = element.GetType().GetField(name);
            if ((property != null)) {
                property.SetValue(element, value, null);
            }
            else if ((field != null)) {
                field.SetValue(element, value);
            }
        }
    }
}
