using System;
using System.Text;

namespace Infragistics.WebUI.Misc
{
	using System.Web;
	using System.Web.UI;

	using Infragistics.WebUI.WebControls;
	using Infragistics.WebUI.Misc.RenderUtils;

	/// <summary>
	/// Renders UpLevel instance of <see cref="WebPanel"/> class: a table with a header row and a
	/// content row, and the call that hands the panel to its client script.
	/// </summary>
	public class RenderUpLevelPanel : MiscRenderBase
	{
		internal RenderUpLevelPanel( WebPanel owner, bool isDesignMode ) : base( owner, isDesignMode )
		{
		}

		private WebPanel Panel
		{
			get { return (WebPanel)this.owner; }
		}

		/// <summary>
		/// Maps the header's appearances and the panel style to their regions.
		/// </summary>
		public override void CreateCssRegionMappings()
		{
			WebPanel panel = this.Panel;
			this.Classes.Clear();
			this.Classes.Add( "hdr", new CssStyleClass( panel.Header.ExpandedAppearance.Style ) );
			this.Classes.Add( "hdrcol", new CssStyleClass( panel.Header.CollapsedAppearance.Style ) );
			this.Classes.Add( "hdrhov", new CssStyleClass( panel.Header.HoverAppearance.Style ) );
			this.Classes.Add( "pnl", new CssStyleClass( panel.PanelStyle ) );
			base.CreateCssRegionMappings();
		}

		// The panel and its header always carry their default class names first.
		protected override string GetResolvedClassNameString( string regionKey )
		{
			if ( regionKey == "ctl" )
				return ( WebPanel.DefaultClassName + " " + this.Panel.CssClass ).Trim();

			if ( regionKey == "hdr" )
				return ( WebPanel.DefaultClassName_Header + " " + base.GetResolvedClassNameString( regionKey ) ).Trim();

			return base.GetResolvedClassNameString( regionKey );
		}

		/// <summary>
		/// Render the HTML tags along with the styles
		/// </summary>
		/// <param name="writer">HtmlTextWriter to render to</param>
		public override void VisitObjects( HtmlTextWriter writer )
		{
			WebPanel panel = this.Panel;
			this.CreateCssRegionMappings();

			string cssClass = panel.CssClass;
			panel.CssClass = this.GetResolvedClassNameString( "ctl" );
			panel.RenderBeginTag( writer, "table" );
			panel.CssClass = cssClass;

			if ( panel.Header.Visible )
				this.RenderHeader( writer );

			writer.RenderBeginTag( HtmlTextWriterTag.Tr );
			writer.AddAttribute( HtmlTextWriterAttribute.Id, panel.ClientID + "_content" );
			string panelClass = this.GetResolvedClassNameString( "pnl" );
			if ( panelClass.Length > 0 )
				writer.AddAttribute( HtmlTextWriterAttribute.Class, panelClass );
			if ( !panel.Expanded )
				writer.AddStyleAttribute( HtmlTextWriterStyle.Display, "none" );
			writer.RenderBeginTag( HtmlTextWriterTag.Td );
			panel.RenderContentsInternal( writer );
			writer.RenderEndTag();
			writer.RenderEndTag();

			panel.RenderEndTag( writer );

			if ( !this.IsDesignMode )
				this.RenderInitScript( writer );
		}

		private void RenderHeader( HtmlTextWriter writer )
		{
			WebPanel panel = this.Panel;
			PanelHeader header = panel.Header;
			IProvideImageDirectoryResolution images = panel;

			writer.RenderBeginTag( HtmlTextWriterTag.Tr );
			writer.AddAttribute( HtmlTextWriterAttribute.Id, panel.ClientID + "_hdr" );
			writer.AddAttribute( HtmlTextWriterAttribute.Class, this.GetHeaderClass( panel.Expanded ) );
			writer.AddAttribute( HtmlTextWriterAttribute.Align, header.TextAlignment.ToString().ToLower() );
			writer.RenderBeginTag( HtmlTextWriterTag.Td );

			TwoStateImageButton indicator = header.ExpansionIndicator;
			string image = panel.Expanded ? indicator.ExpandedImageUrl : indicator.CollapsedImageUrl;
			writer.AddAttribute( HtmlTextWriterAttribute.Id, panel.ClientID + "_img" );
			writer.AddAttribute( HtmlTextWriterAttribute.Src, images.ResolveImageUrl( image ) );
			writer.AddAttribute( HtmlTextWriterAttribute.Alt, indicator.AlternateText );
			writer.AddStyleAttribute( "float", "right" );
			writer.RenderBeginTag( HtmlTextWriterTag.Img );
			writer.RenderEndTag();

			writer.Write( header.Text );
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		private string GetHeaderClass( bool expanded )
		{
			string headerClass = this.GetResolvedClassNameString( "hdr" );
			if ( !expanded )
				headerClass = ( headerClass + " " + this.GetResolvedClassNameString( "hdrcol" ) ).Trim();
			return headerClass;
		}

		// igpnl_init( clientId, uniqueId, settings ) in ig_webpanel.js wires the header to its toggle.
		private void RenderInitScript( HtmlTextWriter writer )
		{
			WebPanel panel = this.Panel;
			IProvideImageDirectoryResolution images = panel;
			TwoStateImageButton indicator = panel.Header.ExpansionIndicator;
			WebPanelAutoPostBack autoPostBack = panel.AutoPostBack;
			bool postBack = ( autoPostBack.ExpandedStateChanging && panel.HasExpandedStateChangingHandler )
				|| ( autoPostBack.ExpandedStateChanged && panel.HasExpandedStateChangedHandler );

			StringBuilder script = new StringBuilder();
			script.Append( "igpnl_init(" ).Append( Quote( panel.ClientID ) ).Append( "," ).Append( Quote( panel.UniqueID ) ).Append( ",{" );
			script.Append( "expanded:" ).Append( panel.Expanded ? "true" : "false" );
			script.Append( ",postBack:" ).Append( postBack ? "true" : "false" );
			script.Append( ",changing:" ).Append( Quote( panel.ClientSideEvents.ExpandedStateChanging ) );
			script.Append( ",changed:" ).Append( Quote( panel.ClientSideEvents.ExpandedStateChanged ) );
			script.Append( ",hdrClass:" ).Append( Quote( this.GetHeaderClass( true ) ) );
			script.Append( ",colClass:" ).Append( Quote( this.GetHeaderClass( false ) ) );
			script.Append( ",hovClass:" ).Append( Quote( this.GetResolvedClassNameString( "hdrhov" ) ) );
			script.Append( ",expImg:" ).Append( Quote( images.ResolveImageUrl( indicator.ExpandedImageUrl ) ) );
			script.Append( ",colImg:" ).Append( Quote( images.ResolveImageUrl( indicator.CollapsedImageUrl ) ) );
			script.Append( "});" );

			writer.AddAttribute( HtmlTextWriterAttribute.Type, "text/javascript" );
			writer.RenderBeginTag( HtmlTextWriterTag.Script );
			writer.Write( script.ToString() );
			writer.RenderEndTag();
		}

		private static string Quote( string text )
		{
			return HttpUtility.JavaScriptStringEncode( text, true );
		}

		/// <summary>
		/// Registers ig_webpanel.js: the JavaScriptFileName file when that is set, else the embedded script.
		/// </summary>
		public override void RegisterGeneralJavaScript()
		{
			WebPanel panel = this.Panel;
			ClientScriptManager scripts = panel.Page.ClientScript;
			if ( panel.JavaScriptFileName.Length > 0 )
				scripts.RegisterClientScriptInclude( typeof( WebPanel ), "ig_webpanel", Infragistics.WebUI.Shared.Util.ClientScript.ResolveUrl( panel.JavaScriptFileName, panel ) );
			else
				scripts.RegisterClientScriptResource( typeof( WebPanel ), WebPanel.JS_ResourcePath );
		}
	}
}
