// Stand-in for DevExpress.Utils.Svg (DevExpress is served by no registry): an SVG image kept as its
// bytes, made from a .resx entry of type SvgImage (base64 bytes or the SVG text).
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace DevExpress.Utils.Svg
{
    [TypeConverter(typeof(SvgImageConverter))]
    public class SvgImage
    {
        public SvgImage(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }
    }

    public class SvgImageConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(byte[]) || sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is byte[])
                return new SvgImage((byte[])value);
            if (value is string)
                return new SvgImage(Encoding.UTF8.GetBytes((string)value));
            return base.ConvertFrom(context, culture, value);
        }
    }
}
