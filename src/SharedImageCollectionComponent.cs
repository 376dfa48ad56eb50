/*
 * Keeps one static, lazily created instance whose SharedImageCollection is built along with it and
 * never replaced, so every caller of Instance reaches the same image collection.
 */
using System.ComponentModel;
using DevExpress.Utils;

namespace SharedResources {
    public class SharedImageCollectionComponent : Component {
        private static SharedImageCollectionComponent _instance;
        private readonly SharedImageCollection _sharedImageCollection = new SharedImageCollection();

        public static SharedImageCollectionComponent Instance {
            get {
                // Created on the first read of Instance; later reads return that same object.
                if (_instance == null) _instance = new SharedImageCollectionComponent();
                return _instance;
            }
        }

        public SharedImageCollection SharedImageCollection {
            get { return _sharedImageCollection; }
        }
    }
}
