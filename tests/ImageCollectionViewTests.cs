/*
 * Tests ImageCollectionView against the static SharedImageCollectionComponent instance and a
 * DesignerSerializationManager. A bitmap added and then removed through two views must show in
 * both views and in the singleton. The view's serializer must filter the output of BaseSerializer,
 * which is registered for ImageCollection, and must pass deserialization through it.
 */
using System;
using System.CodeDom;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using SharedResources;
using Xunit;

public class ImageCollectionViewTests {
    [Fact]
    public void ImagesAreSharedByEveryView() {
        ImageCollectionView first = new ImageCollectionView();
        ImageCollectionView second = new ImageCollectionView(new Container());
        Images shared = SharedImageCollectionComponent.Instance.SharedImageCollection.ImageSource.Images;
        Bitmap bitmap = new Bitmap(16, 16);

        first.Images.Add(bitmap);
        Assert.Contains(bitmap, second.Images);
        Assert.Contains(bitmap, shared);

        second.Images.Remove(bitmap);
        Assert.DoesNotContain(bitmap, first.Images);
        Assert.DoesNotContain(bitmap, shared);
    }

    [Fact]
    public void ImageSizeNewSetsImageSize() {
        ImageCollectionView view = new ImageCollectionView();
        view.ImageSizeNew = new Size(32, 24);
        Assert.Equal(new Size(32, 24), view.ImageSize);
    }

    [Fact]
    public void SerializerDropsSetKeyNameAndDeserializesThroughTheBase() {
        BaseSerializer baseSerializer = new BaseSerializer();
        CodeExpression images = new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Images");
        CodeStatement assign = new CodeAssignStatement(new CodePropertyReferenceExpression(null, "ImageSize"), new CodePrimitiveExpression(null));
        CodeStatement clear = new CodeExpressionStatement(new CodeMethodInvokeExpression(images, "Clear"));
        // Add(CodeExpression) wraps the call in a CodeExpressionStatement, so these two statements
        // differ from clear only by method name.
        baseSerializer.Statements.Add(new CodeMethodInvokeExpression(images, "SetKeyName"));
        baseSerializer.Statements.Add(assign);
        baseSerializer.Statements.Add(clear);
        baseSerializer.Statements.Add(new CodeMethodInvokeExpression(images, "SetKeyName"));

        // DesignerSerializationManager implements AddSerializationProvider explicitly, hence the
        // cast.
        DesignerSerializationManager manager = new DesignerSerializationManager();
        ((IDesignerSerializationManager)manager).AddSerializationProvider(baseSerializer);
        using (manager.CreateSession()) {
            // For this type BaseSerializer returns currentSerializer unchanged, so the serializer
            // found here is not BaseSerializer itself.
            CodeDomSerializer serializer = (CodeDomSerializer)manager.GetSerializer(typeof(ImageCollectionView), typeof(CodeDomSerializer));

            object serialized = serializer.Serialize(manager, new ImageCollectionView());
            // CodeStatement does not override Equals, so this requires the very same assign and
            // clear objects, in that order, with both SetKeyName statements gone.
            Assert.Equal(new[] { assign, clear }, ((CodeStatementCollection)serialized).Cast<CodeStatement>());
            // Assert.Same proves that Deserialize hands back BaseSerializer's token rather than
            // building an object of its own.
            Assert.Same(baseSerializer.Deserialized, serializer.Deserialize(manager, serialized));
        }
    }

    /// <summary>
    /// Stands for the DevExpress designer: hands out itself as the ImageCollection serializer.
    /// </summary>
    class BaseSerializer : CodeDomSerializer, IDesignerSerializationProvider {
        public readonly CodeStatementCollection Statements = new CodeStatementCollection();
        public readonly object Deserialized = new object();

        /// <summary>
        /// Returns itself only for ImageCollection; for any other type the serializer chosen so far
        /// stands.
        /// </summary>
        public object GetSerializer(IDesignerSerializationManager manager, object currentSerializer, Type objectType, Type serializerType) {
            return objectType == typeof(ImageCollection) ? this : currentSerializer;
        }

        public override object Deserialize(IDesignerSerializationManager manager, object codeObject) {
            return Deserialized;
        }

        /// <summary>
        /// Returns the same collection whatever value is given.
        /// </summary>
        public override object Serialize(IDesignerSerializationManager manager, object value) {
            return Statements;
        }
    }
}
