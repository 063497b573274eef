using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Misc;
using Infragistics.WebUI.WebControls;
using Xunit;

namespace Fensarix.WebUI.Misc.Tests
{
	public class PanelTests
	{
		// A panel "Orders" with a child label, made behind its licence check. The query sets it up
		// on the first request; the page writes the events raised and the panel's state after it.
		public class PanelPage : Page
		{
			private WebPanel panel;
			private string log = "";

			public PanelPage()
			{
				this.AppRelativeVirtualPath = "~/Default.aspx";
			}

			protected override void OnInit( EventArgs e )
			{
				HtmlForm form = new HtmlForm { ID = "form1" };
				this.Controls.Add( form );
				this.panel = PageHost.Unlicensed<WebPanel>( typeof( WebPanelBase ), HtmlTextWriterTag.Div );
				this.panel.ID = "pnl";
				this.panel.Controls.Add( new Label { Text = "Order list" } );
				this.panel.ExpandedStateChanging += ( sender, args ) => { this.log += "Changing;"; args.Cancel = this.Request.QueryString[ "cancel" ] != null; };
				this.panel.ExpandedStateChanged += ( sender, args ) => this.log += "Changed;";
				form.Controls.Add( this.panel );
				base.OnInit( e );
			}

			protected override void OnLoad( EventArgs e )
			{
				if ( !this.IsPostBack )
				{
					this.panel.Text = "Orders";
					this.panel.ImageDirectory = "imgs";
					this.panel.Header.Visible = this.Request.QueryString[ "nohdr" ] == null;
					this.panel.JavaScriptFileName = this.Request.QueryString[ "js" ] ?? "";
					if ( this.Request.QueryString[ "full" ] != null )
					{
						this.panel.Header.TextAlignment = TextAlignment.Left;
						this.panel.Header.ExpandedAppearance.Style.BackColor = System.Drawing.Color.FromArgb( 0x11, 0x22, 0x33 );
						this.panel.Header.HoverAppearance.Style.CssClass = "hover";
						this.panel.Header.ExpansionIndicator.CollapsedImageUrl = "closed.gif";
						this.panel.PanelStyle.BorderWidth = Unit.Pixel( 2 );
						this.panel.AutoPostBack.ExpandedStateChanged = false;
						this.panel.AutoPostBack.ExpandedStateChanging = false;
						this.panel.ClientSideEvents.ExpandedStateChanging = "onChanging";
						this.panel.ClientSideEvents.ExpandedStateChanged = "onChanged";
					}
				}
				base.OnLoad( e );
			}

			protected override void Render( HtmlTextWriter writer )
			{
				base.Render( writer );
				writer.Write( "<!--events:" + this.log + " expanded:" + this.panel.Expanded + "-->" );
			}
		}

		private static string Collapse( string html, string state )
		{
			return PageHost.PostBack( html, "pnl_hidden=" + HttpUtility.UrlEncode( state ) );
		}

		private const string Collapsed = "%3CWebPanel%20Expanded%3D%22false%22%2F%3E";

		private static string PanelMarkup( string html )
		{
			return Regex.Match( html, "<input type=\"hidden\" id=\"pnl_hidden\".*?</script>", RegexOptions.Singleline ).Value;
		}

		[Fact]
		public void PanelRendersThenCollapsesOnPostBack()
		{
			string html = PageHost.Shared.Run( typeof( PanelPage ), "" );

			Assert.Contains( "<input type=\"hidden\" id=\"pnl_hidden\" name=\"pnl_hidden\" />", html );
			Assert.Contains( "<table id=\"pnl\" class=\"igpnlctl\" cellspacing=\"0\" cellpadding=\"0\">", html );
			Assert.Contains( "<td id=\"pnl_hdr\" class=\"igpnlhdr\" align=\"center\"><img id=\"pnl_img\" src=\"/imgs/ig_pnlexpanded.gif\" alt=\"\" style=\"float:right;\" />Orders</td>", html );
			Assert.Contains( "<td id=\"pnl_content\"><span>Order list</span></td>", html );
			Assert.Matches( "<script src=\"/WebResource.axd\\?d=[^\"]+\" type=\"text/javascript\">", html );
			Assert.Contains( "igpnl_init(\"pnl\",\"pnl\",{expanded:true,postBack:true,", html );
			Assert.Contains( "<!--events: expanded:True-->", html );

			string posted = PageHost.Shared.Run( typeof( PanelPage ), "", null, Collapse( html, Collapsed ) );

			Assert.Contains( "<!--events:Changing;Changed; expanded:False-->", posted );
			Assert.Contains( "<td id=\"pnl_content\" style=\"display:none;\">", posted );
			Assert.Contains( "src=\"/imgs/ig_pnlcollapsed.gif\"", posted );
		}

		[Fact]
		public void CancelledChangingKeepsPanelExpanded()
		{
			string html = PageHost.Shared.Run( typeof( PanelPage ), "cancel=1" );

			string posted = PageHost.Shared.Run( typeof( PanelPage ), "cancel=1", null, Collapse( html, Collapsed ) );

			Assert.Contains( "<!--events:Changing; expanded:True-->", posted );
		}

		[Fact]
		public void EmptyClientStateChangesNothing()
		{
			string html = PageHost.Shared.Run( typeof( PanelPage ), "" );

			string posted = PageHost.Shared.Run( typeof( PanelPage ), "", null, Collapse( html, "" ) );

			Assert.Contains( "<!--events: expanded:True-->", posted );
		}

		[Fact]
		public void SettingsSurvivePostBackThroughViewState()
		{
			string html = PageHost.Shared.Run( typeof( PanelPage ), "full=1" );
			Assert.Contains( "changing:\"onChanging\"", html );
			Assert.Contains( "postBack:false", html );
			Assert.Contains( ".pnl_hdr{background-color:#112233;}.pnl_pnl{border-width:2px;border-style:solid;}", html );

			string posted = PageHost.Shared.Run( typeof( PanelPage ), "full=1", null, Collapse( html, "" ) );

			Assert.Equal( PanelMarkup( html ), PanelMarkup( posted ) );
		}

		[Fact]
		public void HiddenHeaderAndScriptFileAreRendered()
		{
			string html = PageHost.Shared.Run( typeof( PanelPage ), "nohdr=1&js=scripts/panel.js" );

			Assert.DoesNotContain( "pnl_hdr\" class", html );
			Assert.Contains( "<td id=\"pnl_content\">", html );
			Assert.Contains( "<script src=\"/scripts/panel.js\" type=\"text/javascript\"></script>", html );
			Assert.DoesNotContain( "WebResource.axd", html );
		}
	
		// The page's script run against a small DOM: the panel's elements, a hidden field and __doPostBack.
		private static Jint.Engine RunScript( string html, string handlers )
		{
			Jint.Engine engine = new Jint.Engine();
			engine.Execute( "var window = this, posted = null, elements = {};"
				+ "['pnl_hdr','pnl_content','pnl_img','pnl_hidden'].forEach(function (id) { elements[id] = { style: {}, className: '', src: '', value: '' }; });"
				+ "var document = { getElementById: function (id) { return elements[id] || null; } };"
				+ "function __doPostBack(target, argument) { posted = target; }" + handlers );
			using ( System.IO.StreamReader script = new System.IO.StreamReader( typeof( WebPanel ).Assembly.GetManifestResourceStream( "Infragistics.WebUI.Misc.WebPanel.js.ig_webpanel.js" ) ) )
				engine.Execute( script.ReadToEnd() );
			engine.Execute( Regex.Match( html, "igpnl_init\\(.*?\\);" ).Value );
			engine.Execute( "elements.pnl_hdr.onclick();" );
			return engine;
		}

		[Fact]
		public void HeaderClickTogglesWritesStateAndPostsBack()
		{
			string html = PageHost.Shared.Run( typeof( PanelPage ), "" );

			Jint.Engine engine = RunScript( html, "" );

			Assert.Equal( "none", engine.Execute( "elements.pnl_content.style.display" ).GetCompletionValue().ToString() );
			Assert.Equal( "/imgs/ig_pnlcollapsed.gif", engine.Execute( "elements.pnl_img.src" ).GetCompletionValue().ToString() );
			Assert.Equal( "pnl", engine.Execute( "posted" ).GetCompletionValue().ToString() );
			string state = engine.Execute( "elements.pnl_hidden.value" ).GetCompletionValue().ToString();
			Assert.Equal( Collapsed, state );

			string posted = PageHost.Shared.Run( typeof( PanelPage ), "", null, Collapse( html, state ) );
			Assert.Contains( "<!--events:Changing;Changed; expanded:False-->", posted );
		}

		[Fact]
		public void ClientHandlersAreCalledByNameAndChangingCancels()
		{
			string html = PageHost.Shared.Run( typeof( PanelPage ), "full=1" );

			Jint.Engine cancelled = RunScript( html, "var calls = ''; function onChanging(id, e) { calls += 'changing:' + id + ':' + e.expanded; e.cancel = true; } function onChanged() { calls += 'changed'; }" );
			Jint.Engine changed = RunScript( html, "var calls = ''; function onChanging(id, e) { calls += 'changing;'; } function onChanged(id, e) { calls += 'changed:' + e.expanded; }" );

			Assert.Equal( "changing:pnl:false", cancelled.Execute( "calls" ).GetCompletionValue().ToString() );
			Assert.Equal( "", cancelled.Execute( "elements.pnl_hidden.value" ).GetCompletionValue().ToString() );
			Assert.Equal( "changing;changed:false", changed.Execute( "calls" ).GetCompletionValue().ToString() );
			Assert.Equal( "none", changed.Execute( "elements.pnl_content.style.display" ).GetCompletionValue().ToString() );
			Assert.True( changed.Execute( "posted === null" ).GetCompletionValue().AsBoolean() );
		}
	}
}
