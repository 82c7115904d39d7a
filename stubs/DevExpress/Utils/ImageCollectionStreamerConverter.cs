// Stand-in for DevExpress written for this project: reads the images of a designer ImageStream from a .resx string.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;

namespace DevExpress.Utils
{
    /// <summary>
    /// ImageCollectionStreamer from a string of base64 PNG images separated by ';' (an empty string gives
    /// no images), so a .resx can hold an ImageStream as plain text.
    /// </summary>
    public class ImageCollectionStreamerConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string vrlText)
            {
                return new ImageCollectionStreamer(vrlText.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => (Image)new Bitmap(new MemoryStream(Convert.FromBase64String(s.Trim())))).ToArray());
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
