using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Misc;
using Infragistics.WebUI.Shared;
using Xunit;

namespace Fensarix.WebUI.Misc.Tests
{
	public class StylerAndSettingsTests
	{
		// A page holding a WebPageStyler, made behind its licence check, between two labels.
		public class StylerPage : Page
		{
			private WebPageStyler styler;

			protected override void OnInit( EventArgs e )
			{
				HtmlForm form = new HtmlForm { ID = "form1" };
				this.Controls.Add( form );
				this.styler = PageHost.Unlicensed<WebPageStyler>( typeof( WebControl ) );
				this.styler.ID = "styler";
				this.styler.Init += delegate { this.Items[ "stylerInit" ] = true; };
				form.Controls.Add( new Literal { Text = "[before]" } );
				form.Controls.Add( this.styler );
				form.Controls.Add( new Literal { Text = "[after]" } );
				base.OnInit( e );
			}

			protected override void Render( HtmlTextWriter writer )
			{
				base.Render( writer );
				writer.Write( "<!--registered:" + ( this.Items[ WebAgent.PageControlKey ] == this.styler ) + "-->" );
				writer.Write( "<!--init:" + this.Items[ "stylerInit" ] + "-->" );
			}
		}

		private class DesignSite : ISite
		{
			public IComponent Component { get; set; }
			public IContainer Container { get { return null; } }
			public bool DesignMode { get { return true; } }
			public string Name { get; set; }
			public object GetService( Type serviceType ) { return null; }
		}

		// An app styling control on the design surface that counts the refreshes it is handed.
		private class RefreshCounter : WebControl, IProvideAppStyling
		{
			public int Refreshes;
			public string StyleSheetFileName { get; set; }
			public string StylePrefix { get; set; }
			public string ImageDirectory { get; set; }
			public ParsedStyleCollection ParsedStyles { get; set; }
			public string StyleSetPathResolved { get { return ""; } }
			public void DesignRefresh( bool enableAppStyling, string styleSetName, string styleSetPath ) { this.Refreshes++; }
			public string ResolveImageUrl( string url ) { return url; }
			public void InitializeStyles() { }
		}

		[Fact]
		public void LicensedControlsRefuseToBeCreated()
		{
			Assert.Throws<LicenseException>( () => new WebPanel() );
			Assert.Throws<LicenseException>( () => new WebPageStyler() );
		}

		[Fact]
		public void StylerRegistersWithPageAndRendersOnlyAtDesignTime()
		{
			string html = PageHost.Shared.Run( typeof( StylerPage ), "" );
			Assert.Contains( "[before][after]", html );
			Assert.Contains( "<!--registered:True-->", html );
			Assert.Contains( "<!--init:True-->", html );

			Page page = new Page();
			RefreshCounter counter = new RefreshCounter();
			WebPageStyler styler = PageHost.Unlicensed<WebPageStyler>( typeof( WebControl ) );
			styler.ID = "styler";
			styler.Site = new DesignSite { Component = styler };
			styler.Style[ HtmlTextWriterStyle.BorderColor ] = "gray";
			page.Controls.Add( counter );
			page.Controls.Add( styler );
			typeof( Control ).GetMethod( "OnInit", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( styler, new object[] { EventArgs.Empty } );
			Assert.Equal( 1, counter.Refreshes );

			styler.StyleSetName = "Office";
			styler.StyleSetName = "Office";
			styler.StyleSetPath = "~/styles";
			styler.EnableAppStyling = DefaultableBoolean.True;
			Assert.Equal( 4, counter.Refreshes );

			StringWriter output = new StringWriter();
			styler.RenderControl( new HtmlTextWriter( output ) );
			string box = output.ToString();
			Assert.Matches( "^<div style=\"border-color:gray;width:46px;height:10px;\">\\s*<img src=\"data:image/jpeg;base64,[^\"]+\" alt=\"\" />WebPageStyler - styler\\s*</div>$", box );
		}

		[Fact]
		public void PanelHeaderViewStateRoundTrip()
		{
			PanelHeader header = new PanelHeader( null, true );
			header.Text = "Orders";
			header.TextAlignment = TextAlignment.Right;
			header.ExpandedAppearance.Style.BackColor = Color.FromArgb( 1, 2, 3 );
			header.ExpandedAppearance.Style.BackgroundImage = "bg.png";
			header.ExpandedAppearance.Style.Cursor = Cursors.Pointer;
			header.ExpandedAppearance.Style.Padding.Left = Unit.Pixel( 4 );
			header.CollapsedAppearance.Style.CssClass = "closed";
			header.HoverAppearance.Style.ForeColor = Color.FromArgb( 4, 5, 6 );
			header.ExpansionIndicator.ExpandedImageUrl = "open.gif";
			header.ExpansionIndicator.AlternateText = "toggle";

			PanelHeader loaded = new PanelHeader( null, true );
			StringWriter saved = new StringWriter();
			new LosFormatter().Serialize( saved, header.SaveViewState() );
			loaded.LoadViewState( new LosFormatter().Deserialize( saved.ToString() ) );

			Assert.Equal( "Orders", loaded.Text );
			Assert.Equal( TextAlignment.Right, loaded.TextAlignment );
			Assert.Equal( Color.FromArgb( 1, 2, 3 ), loaded.ExpandedAppearance.Style.BackColor );
			Assert.Equal( "bg.png", loaded.ExpandedAppearance.Style.BackgroundImage );
			Assert.Equal( Cursors.Pointer, loaded.ExpandedAppearance.Style.Cursor );
			Assert.Equal( Unit.Pixel( 4 ), loaded.ExpandedAppearance.Style.Padding.Left );
			Assert.Equal( "closed", loaded.CollapsedAppearance.Style.CssClass );
			Assert.Equal( Color.FromArgb( 4, 5, 6 ), loaded.HoverAppearance.Style.ForeColor );
			Assert.Equal( "open.gif", loaded.ExpansionIndicator.ExpandedImageUrl );
			Assert.Equal( "toggle", loaded.ExpansionIndicator.AlternateText );
		}

		[Theory]
		[InlineData( "Header.Text" )]
		[InlineData( "Style.BackColor" )]
		[InlineData( "Style.BackgroundImage" )]
		[InlineData( "Style.Cursor" )]
		[InlineData( "Style.Padding" )]
		[InlineData( "AutoPostBack.ExpandedStateChanged" )]
		[InlineData( "ClientSideEvents.ExpandedStateChanging" )]
		public void SettingsSerializeOnlyWhenSetAndResetClearsThem( string setting )
		{
			PanelHeader header = new PanelHeader( null, true );
			WebPanelAutoPostBack autoPostBack = new WebPanelAutoPostBack( true );
			WebPanelClientSideEvents clientSideEvents = new WebPanelClientSideEvents( true );
			Func<bool> shouldSerialize = header.ShouldSerialize;
			WebComponentBase settings = header;
			if ( setting.StartsWith( "AutoPostBack" ) )
			{
				shouldSerialize = autoPostBack.ShouldSerialize;
				settings = autoPostBack;
			}
			else if ( setting.StartsWith( "ClientSideEvents" ) )
			{
				shouldSerialize = clientSideEvents.ShouldSerialize;
				settings = clientSideEvents;
			}
			Assert.False( shouldSerialize() );
			Assert.Equal( "", settings.ToString() );

			Infragistics.WebUI.Shared.Style style = header.ExpandedAppearance.Style;
			switch ( setting )
			{
				case "Header.Text": header.Text = "Orders"; break;
				case "Style.BackColor": style.BackColor = Color.Navy; break;
				case "Style.BackgroundImage": style.BackgroundImage = "bg.png"; break;
				case "Style.Cursor": style.Cursor = Cursors.Wait; break;
				case "Style.Padding": style.Padding.Top = Unit.Pixel( 2 ); break;
				case "AutoPostBack.ExpandedStateChanged": autoPostBack.ExpandedStateChanged = false; break;
				case "ClientSideEvents.ExpandedStateChanging": clientSideEvents.ExpandedStateChanging = "onChanging"; break;
			}
			Assert.True( shouldSerialize() );
			Assert.Equal( "(Has Data)", settings.ToString() );

			settings.Reset();
			Assert.False( shouldSerialize() );
			Assert.Equal( "", settings.ToString() );
		}
	}
}
