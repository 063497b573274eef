using System;
using System.ComponentModel;
using System.Reflection;
using System.Web.UI;
using System.Xml;

namespace Infragistics.WebUI.Misc.Util
{
	/// <summary>
	/// Applies the client state that a control posts back as XML.
	/// </summary>
	internal static class ClientStateXmlParser
	{
		/// <summary>
		/// Sets each public property of target that an attribute of node names to the attribute's
		/// text, converted to the property's type.
		/// </summary>
		internal static void ProcessXmlData( object target, XmlNode node, Control owner )
		{
			foreach ( XmlAttribute attribute in node.Attributes )
			{
				PropertyInfo property = target.GetType().GetProperty( attribute.Name, BindingFlags.Public | BindingFlags.Instance );
				if ( property == null || !property.CanWrite )
					continue;

				TypeConverter converter = TypeDescriptor.GetConverter( property.PropertyType );
				property.SetValue( target, converter.ConvertFromInvariantString( attribute.Value ), null );
			}
		}
	}
}
