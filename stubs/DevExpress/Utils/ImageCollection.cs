// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>A list of images backed by a WinForms ImageList.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly ImageList vrcImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

        public ImageCollection() { Images = new ImageCollectionImages(vrcImageList); }

        public ImageCollection(IContainer container) : this() { container?.Add(this); }

        public ImageCollectionImages Images { get; }

        public Size ImageSize
        {
            get { return vrcImageList.ImageSize; }
            set { vrcImageList.ImageSize = value; }
        }

        /// <summary>Serialized images from designer resources; null (missing resource) is accepted.</summary>
        public ImageCollectionStreamer ImageStream
        {
            get { return null; }
            set
            {
                if (value?.Images != null)
                {
                    foreach (Image vrlImage in value.Images)
                    {
                        Images.Add(vrlImage);
                    }
                }
            }
        }

        /// <summary>The backing WinForms list, for controls that draw these images.</summary>
        internal ImageList ImageList { get { return vrcImageList; } }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                vrcImageList.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class ImageCollectionImages : IEnumerable<Image>
    {
        private readonly ImageList vrcImageList;

        internal ImageCollectionImages(ImageList imageList) { vrcImageList = imageList; }

        public int Count { get { return vrcImageList.Images.Count; } }

        public Image this[int index]
        {
            get { return index >= 0 && index < Count ? vrcImageList.Images[index] : null; }
        }

        public void Add(Image image) { vrcImageList.Images.Add(image); }

        public void SetKeyName(int index, string name)
        {
            if (index >= 0 && index < Count)
            {
                vrcImageList.Images.SetKeyName(index, name);
            }
        }

        public IEnumerator<Image> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return vrcImageList.Images[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Designer resource holding the images of an ImageCollection.</summary>
    [Serializable]
    [TypeConverter(typeof(ImageCollectionStreamerConverter))]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer() { }

        public ImageCollectionStreamer(Image[] images) { Images = images; }

        public Image[] Images { get; set; }
    }
}
