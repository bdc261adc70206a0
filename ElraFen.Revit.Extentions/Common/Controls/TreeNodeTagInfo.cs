/*
 * Bundles a category id, an optional family id, a type id and a preview bitmap into one mutable
 * object whose properties read and write those fields directly.
 */
using Autodesk.Revit.DB;
using System.Drawing;

namespace ElraFen.Revit.Extentions.Common.Controls
{
    public class TreeNodeTagInfo
    {
        private ElementId _categoryId;

        /// <summary>
        /// The bitmap is stored as passed in, and nothing in this class disposes it.
        /// </summary>
        private Bitmap _previewImage;

        private ElementId _typeId;

        private ElementId _familyId;

        /// <summary>
        /// Neither constructor sets this flag, so it starts false and is not tied to whether
        /// PreviewImage is null.
        /// </summary>
        public bool NoImage { get; set; }

        /// <summary>
        /// This overload leaves the family id null.
        /// </summary>
        public TreeNodeTagInfo(ElementId catId, ElementId typeId, Bitmap image)
        {
            _categoryId = catId;
            _typeId = typeId;
            _previewImage = image;
        }

        /// <summary>
        /// The family id comes before the type id here, so positional calls must match this order.
        /// </summary>
        public TreeNodeTagInfo(ElementId catId, ElementId famId, ElementId typeId, Bitmap image)
        {
            _categoryId = catId;
            _typeId = typeId;
            _familyId = famId;
            _previewImage = image;
        }

        public ElementId TypeId
        {
            get
            {
                return _typeId;
            }
            set
            {
                _typeId = value;
            }
        }

        public ElementId FamilyId
        {
            get
            {
                return _familyId;
            }
            set
            {
                _familyId = value;
            }
        }

        public Bitmap PreviewImage
        {
            get
            {
                return _previewImage;
            }
            set
            {
                _previewImage = value;
            }
        }

        public ElementId CategoryId
        {
            get
            {
                return _categoryId;
            }
            set
            {
                _categoryId = value;
            }
        }
    }
}
