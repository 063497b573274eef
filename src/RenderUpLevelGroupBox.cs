using System;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Misc
{
	using System.Web.UI;
	using System.Drawing;
	using System.Web.UI.WebControls;
	using System.Web;
	
	using Infragistics.WebUI.WebControls;
	using Infragistics.WebUI.Misc;
	using Infragistics.WebUI.Misc.RenderUtils;

	/// <summary>
	/// Renders UpLevel instance of <see cref="WebGroupBox"/> class.
	/// </summary>
	public class RenderUpLevelGroupBox : GroupBoxRenderBase
	{
		internal RenderUpLevelGroupBox( WebGroupBox owner, bool isDesignMode ) : base( owner, isDesignMode )
		{

		}

		internal RenderUpLevelGroupBox( WebGroupBox owner ) : this( owner, false )
		{

		}

		/// <summary>
		/// Render the HTML tags along with the styles
		/// </summary>
		/// <param name="writer">HtmlTextWriter to render to</param>
		public override void VisitObjects( HtmlTextWriter writer )
		{
			// prepare region map
			this.CreateCssRegionMappings();

			RenderBeginTag( writer );

			if ( OwnerGroupBox.Text != null && OwnerGroupBox.Text.Trim().Length > 0 )
			{
				RenderLegendTag( writer );
			}

			RenderContents( writer );

			RenderEndTag( writer );
		}

		#region CssClasses
		/*
		 * CSS2 class note: PrepareStyleDefaults is referenced by ResolveStyles in the 
		 * base class. 
		 * 
		 * Only the class names referenced here are rendered. 
		 * If the class name is not referenced here, it is not rendered, even 
		 * if its properties are set.
		 * 
		 * For instance, CssClass is not used in PrepareStyleDefault. Because of this, we 
		 * cannot assume any class has been rendered by the user.
		 * 
		 */
		internal protected override void PrepareStyleDefaults()
		{
			CssStyleClass classReference = this.Classes[ "default_brdr" ];
			if ( classReference != null && classReference.Style != null )
			{
				classReference.Style.BorderStyle = System.Web.UI.WebControls.BorderStyle.NotSet;
				classReference.Style.BorderWidth = Unit.Empty;
			}

			classReference = this.Classes[ "ctl" ];
			if ( classReference != null )
				classReference.AttributeList = null;
			
			// IGUltraWebTab v1 had this fieldset = brdr, but no css render key
			this.Classes.RemoveAt( "brdr" );
		}

		// This version prepends "iggrpbxbrdr " to the "ctl" class name.
		protected override string GetResolvedClassNameString( string regionKey )
		{
			if ( regionKey == "ctl" )
			{
				string cssProperty = "iggrpbxbrdr " + base.GetResolvedClassNameString( regionKey );
				return cssProperty.Trim();
			}

			return base.GetResolvedClassNameString( regionKey );
        }
        #endregion CssClasses

        private void RenderLegendTag( HtmlTextWriter writer )
		{
			WebGroupBox box = OwnerGroupBox;

			writer.AddAttribute( HtmlTextWriterAttribute.Align, 
				box.TitleAlignment.ToString().ToLower() );

			// align styles for IE8 (to match IE7 compat rendering)
			if ( box.Client.IsIE8 && !box.Client.IsIE7Compat )
			{
				if ( box.TitleAlignment == TextAlignment.Left )
					writer.AddStyleAttribute( HtmlTextWriterStyle.MarginLeft, "6px" );

				else if ( box.TitleAlignment == TextAlignment.Right )
					writer.AddStyleAttribute( HtmlTextWriterStyle.MarginRight, "6px" );
			}

			if ( !box.ForeColor.IsEmpty )
				writer.AddStyleAttribute( HtmlTextWriterStyle.Color, ColorTranslator.ToHtml( box.ForeColor ) );

			writer.RenderBeginTag( HtmlTextWriterTag.Legend );
			writer.Write( box.Text );
			writer.RenderEndTag();
		}

        #region [ Render Tags
        private void RenderBeginTag( HtmlTextWriter writer )
		{
			base.RenderBeginTag( writer, "fieldset" );
		}

		private void RenderContents( HtmlTextWriter writer )
		{
			OwnerGroupBox.RenderContentsInternal( writer );
		}

		private void RenderEndTag( HtmlTextWriter writer )
		{
			owner.RenderEndTag( writer );
		}
        #endregion [Render Tags
    }
}
