using System;
using System.Text;

namespace Infragistics.WebUI.Misc
{
	using System.Web.UI;
	using System.Web.UI.WebControls;

	using Infragistics.WebUI.Misc.RenderUtils;

	/// <summary>
	/// Base of the renderers of the controls in this assembly. It keeps the CSS classes of the
	/// regions a control renders and writes those in use into a style block.
	/// </summary>
	public abstract class MiscRenderBase
	{
		/// <summary>
		/// The control being rendered.
		/// </summary>
		protected WebControl owner;

		private bool isDesignMode;

		private CssStyleClassCollection classes = new CssStyleClassCollection();

		protected MiscRenderBase( WebControl owner, bool isDesignMode )
		{
			this.owner = owner;
			this.isDesignMode = isDesignMode;
		}

		protected bool IsDesignMode
		{
			get { return this.isDesignMode; }
		}

		/// <summary>
		/// The CSS classes by region key.
		/// </summary>
		public CssStyleClassCollection Classes
		{
			get { return this.classes; }
		}

		/// <summary>
		/// Renders the control.
		/// </summary>
		public abstract void VisitObjects( HtmlTextWriter writer );

		/// <summary>
		/// Adjusts the classes of the regions before they are rendered.
		/// </summary>
		internal protected virtual void PrepareStyleDefaults()
		{
		}

		/// <summary>
		/// Registers the control's client script with the page.
		/// </summary>
		public virtual void RegisterGeneralJavaScript()
		{
		}

		/// <summary>
		/// Maps the regions to their classes; derived renderers add their regions, then call this,
		/// which lets PrepareStyleDefaults adjust them.
		/// </summary>
		public virtual void CreateCssRegionMappings()
		{
			this.PrepareStyleDefaults();
		}

		/// <summary>
		/// The class attribute of a region: the style's own CssClass, then the generated class when
		/// the region has CSS of its own.
		/// </summary>
		protected virtual string GetResolvedClassNameString( string regionKey )
		{
			CssStyleClass cssClass = this.Classes[ regionKey ];
			if ( cssClass == null )
				return string.Empty;

			string name = cssClass.Style == null ? string.Empty : cssClass.Style.CssClass;
			if ( this.GetCssText( cssClass ).Length > 0 )
				name = name + " " + this.GetGeneratedClassName( regionKey );

			return name.Trim();
		}

		/// <summary>
		/// Returns the style block of the classes in use, or an empty string when none has CSS.
		/// </summary>
		public string RegisterAllCssClasses()
		{
			StringBuilder css = new StringBuilder();
			foreach ( string regionKey in this.Classes.Keys )
			{
				string text = this.GetCssText( this.Classes[ regionKey ] );
				if ( text.Length > 0 )
					css.Append( "." ).Append( this.GetGeneratedClassName( regionKey ) ).Append( "{" ).Append( text ).Append( "}" );
			}

			if ( css.Length == 0 )
				return string.Empty;

			return "<style type=\"text/css\">" + css.ToString() + "</style>";
		}

		private string GetGeneratedClassName( string regionKey )
		{
			return this.owner.ClientID + "_" + regionKey;
		}

		private string GetCssText( CssStyleClass cssClass )
		{
			string text = string.Empty;
			if ( cssClass.Style != null )
				text = cssClass.Style.GetStyleAttributes( this.owner ).Value;

			if ( text == null )
				text = string.Empty;

			return text + cssClass.AttributeList;
		}
	}
}
