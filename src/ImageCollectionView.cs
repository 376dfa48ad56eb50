/*
 * Exposes an image collection component that shows the images of the collection taken from
 * SharedImageCollectionComponent.Instance instead of holding its own. CreateImages and the Images
 * property both return that collection's Images. Stream, transparency and image properties are
 * hidden from designer serialization, so ImageSize is the serialized size and ImageSizeNew is the
 * one shown for editing. The attached code serializer runs the ImageCollection serializer and
 * strips SetKeyName calls from its output.
 */
using System.ComponentModel;
using DevExpress.Utils;
using System.Drawing;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;

namespace SharedResources {
    [DesignerSerializer(typeof(ImageCollectionViewCodeDomSerializer), typeof(CodeDomSerializer))]
    public class ImageCollectionView : ImageCollection, ISupportInitialize {
        /// <summary>
        /// Set only in EnsureSharedCollection, which points it at the shared component's
        /// collection.
        /// </summary>
        private ImageCollection _sharedCollection;

        public ImageCollectionView() {
            InitializeComponent();
        }

        public ImageCollectionView(IContainer container)
            : base(container) {
            InitializeComponent();
        }

        private void InitializeComponent() {
            EnsureSharedCollection();
        }

        /// <summary>
        /// Sets the field before reading it, so the result does not depend on whether
        /// InitializeComponent has already run.
        /// </summary>
        protected override Images CreateImages(bool allowModifyImages) {
            EnsureSharedCollection();
            return _sharedCollection.Images;
        }

        private void EnsureSharedCollection() {
            _sharedCollection = SharedImageCollectionComponent.Instance.SharedImageCollection.ImageSource;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Images Images {
            get { return _sharedCollection.Images; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ImageCollectionStreamer ImageStream {
            get { return base.ImageStream; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color TransparentColor {
            get { return base.TransparentColor; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(typeof(Size), "16, 16")]
        public new Size ImageSize {
            get { return base.ImageSize; }
            set { base.ImageSize = value; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        [Localizable(true)]
        [DefaultValue(typeof(Size), "16, 16")]
        public Size ImageSizeNew {
            get { return base.ImageSize; }
            set {
                // BeginInit and EndInit come from the ISupportInitialize pair the class declares,
                // and they bracket the size change as one initialization block.
                BeginInit();
                base.ImageSize = value;
                EndInit();
            }
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }
    }

    class ImageCollectionViewCodeDomSerializer : CodeDomSerializer {
        public override object Deserialize(IDesignerSerializationManager manager, object codeObject) {
            // Looks up the serializer registered for the base type, ImageCollection, and delegates
            // to it.
            CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer(typeof(ImageCollectionView).BaseType, typeof(CodeDomSerializer));
            return baseSerializer.Deserialize(manager, codeObject);
        }

        public override object Serialize(IDesignerSerializationManager manager, object value) {
            CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer(typeof(ImageCollectionView).BaseType, typeof(CodeDomSerializer));
            object codeObject = baseSerializer.Serialize(manager, value);
            CodeStatementCollection statements = codeObject as CodeStatementCollection;
            if (statements != null) {
                // Walks backwards so RemoveAt only shifts entries already visited; with five
                // statements, removing index 3 leaves indices 0 to 2 unchanged.
                for (int i = statements.Count - 1; i >= 0; i--) {
                    CodeStatement statement = statements[i];
                    string methodName;
                    if (IsMethod(statement, out methodName)) {
                        // Key names are removed because Images is hidden from serialization, so
                        // they would name images that are not written for this view.
                        if (methodName == "SetKeyName") {
                            statements.RemoveAt(i);
                        }
                    }
                }
            }
            return codeObject;
        }

        /// <summary>
        /// True only for an expression statement that invokes a method with a non-null name, which
        /// is returned through methodName.
        /// </summary>
        static bool IsMethod(CodeStatement statement, out string methodName) {
            methodName = null;
            CodeExpressionStatement expressionStatement = statement as CodeExpressionStatement;
            if (expressionStatement == null) return false;
            CodeMethodInvokeExpression invokeExpression = expressionStatement.Expression as CodeMethodInvokeExpression;
            if (invokeExpression == null) return false;
            CodeMethodReferenceExpression method = invokeExpression.Method;
            if (method == null) return false;
            methodName = method.MethodName;
            return methodName != null;
        }
    }
}
