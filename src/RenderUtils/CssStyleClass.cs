using System;
using System.Collections;
using System.Collections.Specialized;

namespace Infragistics.WebUI.Misc.RenderUtils
{
	using System.Web.UI.WebControls;

	/// <summary>
	/// A CSS class of a rendered region: the style it comes from and any further CSS text.
	/// </summary>
	public class CssStyleClass
	{
		private Style style;
		private string attributeList;

		public CssStyleClass( Style style )
		{
			this.style = style;
		}

		/// <summary>
		/// The style whose attributes the class holds.
		/// </summary>
		public Style Style
		{
			get { return this.style; }
			set { this.style = value; }
		}

		/// <summary>
		/// CSS text added after the style's attributes, or null.
		/// </summary>
		public string AttributeList
		{
			get { return this.attributeList; }
			set { this.attributeList = value; }
		}
	}

	/// <summary>
	/// The CSS classes of a renderer, by region key, in the order they were added.
	/// </summary>
	public class CssStyleClassCollection
	{
		private OrderedDictionary classes = new OrderedDictionary();

		/// <summary>
		/// The class of the region, or null when the region has none.
		/// </summary>
		public CssStyleClass this[ string regionKey ]
		{
			get { return (CssStyleClass)this.classes[ regionKey ]; }
		}

		public ICollection Keys
		{
			get { return this.classes.Keys; }
		}

		public void Add( string regionKey, CssStyleClass cssClass )
		{
			this.classes[ regionKey ] = cssClass;
		}

		/// <summary>
		/// Removes the class of the region; a missing region is ignored.
		/// </summary>
		public void RemoveAt( string regionKey )
		{
			this.classes.Remove( regionKey );
		}

		public void Clear()
		{
			this.classes.Clear();
		}
	}
}
