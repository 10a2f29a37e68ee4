// Plain stand-in of Avalon's resource loading (pre-release WinFX, served by no registry): only what PersonBinding calls.
namespace System.Windows.Resources {
    using System.Collections;

    public interface IResourceLoader {
        object LoadResource(string resId);
    }

    public class StreamResourceInfo {
        public System.IO.Stream Stream;
        public string ContentType;
    }

    // The build puts the views and the icon into PersonBinding.g.resources as bytes.
    public class TrustedResourceManager : System.Resources.ResourceManager {
        public TrustedResourceManager(string baseName, System.Reflection.Assembly assembly) : 
                base(baseName, assembly) {
        }
    }

    public class ResourceLoaderService {
        private ArrayList loaders = new ArrayList();
        public void RegisterResourceLoader(IResourceLoader loader) {
            this.loaders.Add(loader);
        }
        // Asks the registered loaders in turn; the first one that knows the name answers.
        internal object LoadResource(string resId) {
            foreach (IResourceLoader loader in this.loaders) {
                object resource = loader.LoadResource(resId);
                if ((resource != null)) {
                    return resource;
                }
            }
            return null;
        }
    }
}
