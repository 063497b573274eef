using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Misc
{
	using System.Web.UI;
	using System.Web.UI.WebControls;

	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.WebControls;

	/// <summary>
	/// A group box: a fieldset around its child controls, with its title in a legend.
	/// </summary>
	[DefaultProperty( "Text" )]
	[ToolboxData( "<{0}:WebGroupBox runat=\"server\"></{0}:WebGroupBox>" )]
	public class WebGroupBox : WebPanelBase
	{
		private MiscRenderBase renderer;

		public WebGroupBox() : base( HtmlTextWriterTag.Fieldset )
		{
		}

		/// <summary>
		/// The title shown in the legend; a blank title shows no legend.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_WebGroupBox_P_Text" )]
		[Localizable( true ), DefaultValue( "" )]
		public string Text
		{
			get
			{
				object o = this.ViewState[ "Text" ];
				return o == null ? string.Empty : (string)o;
			}
			set
			{
				this.ViewState[ "Text" ] = value;
			}
		}

		/// <summary>
		/// The alignment of the title.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_WebGroupBox_P_TitleAlignment" )]
		[DefaultValue( TextAlignment.Left )]
		public TextAlignment TitleAlignment
		{
			get
			{
				object o = this.ViewState[ "TitleAlignment" ];
				return o == null ? TextAlignment.Left : (TextAlignment)o;
			}
			set
			{
				this.ViewState[ "TitleAlignment" ] = value;
			}
		}

		private MiscRenderBase Renderer
		{
			get
			{
				if ( this.renderer == null )
					this.renderer = new RenderUpLevelGroupBox( this, this.IsDesignMode );
				return this.renderer;
			}
		}

		protected override void OnPreRender( EventArgs e )
		{
			this.Renderer.PrepareStyleDefaults();
			base.OnPreRender( e );
		}

		protected override void Render( HtmlTextWriter writer )
		{
			this.Renderer.VisitObjects( writer );
			if ( !this.IsDesignMode )
				writer.Write( this.Renderer.RegisterAllCssClasses() );
		}

		internal void RenderContentsInternal( HtmlTextWriter writer )
		{
			this.RenderContents( writer );
		}

		/// <summary>
		/// Opens the tag with the control's id and its own attributes; the renderer has added the class.
		/// </summary>
		internal void RenderBeginTag( HtmlTextWriter writer, string tagname )
		{
			if ( this.ID != null )
				writer.AddAttribute( HtmlTextWriterAttribute.Id, this.ClientID );
			this.Attributes.AddAttributes( writer );
			writer.RenderBeginTag( tagname );
		}
	}
}
