/*
 * Abstract base for type converters that show an object as expandable in a property grid while
 * also declaring that it converts to and from string. ConvertFrom and ConvertTo only defer to
 * ExpandableObjectConverter, so a derived converter, such as PointConverter below, must parse and
 * format the text itself.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace EvvoDex.Core.Common
{
    public abstract class ExpandableStringConverter : ExpandableObjectConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
