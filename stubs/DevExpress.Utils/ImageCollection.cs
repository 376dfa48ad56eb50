// Stand-in for DevExpress.Utils, which no registry here serves: only the members that SharedResources calls.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils {
    public class Images : Collection<Image> {
    }

    public class ImageCollectionStreamer {
    }

    public class ImageCollection : Component, ISupportInitialize {
        private readonly Images _images;

        public ImageCollection() {
            _images = CreateImages(true);
        }

        public ImageCollection(IContainer container)
            : this() {
            container.Add(this);
        }

        protected virtual Images CreateImages(bool allowModifyImages) {
            return new Images();
        }

        public Images Images {
            get { return _images; }
        }

        /// <summary>
        /// Read-only and always null in this stub, whereas DevExpress's ImageStream holds the
        /// collection's images in serialized form.
        /// </summary>
        public ImageCollectionStreamer ImageStream { get; }

        public Color TransparentColor { get; }

        public Size ImageSize { get; set; } = new Size(16, 16);

        public void BeginInit() {
        }

        public void EndInit() {
        }
    }

    public class SharedImageCollection : Component {
        private readonly ImageCollection _imageSource = new ImageCollection();

        public ImageCollection ImageSource {
            get { return _imageSource; }
        }
    }
}
