using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Misc;
using Xunit;

namespace Fensarix.WebUI.Misc.Tests
{
	public class GroupBoxTests
	{
		private const string IE8 = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; Trident/4.0)";
		private const string IE7Compat = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.1; Trident/4.0)";

		// A group box set up from the query: title, align, color.
		public class GroupBoxPage : Page
		{
			protected override void OnInit( EventArgs e )
			{
				HtmlForm form = new HtmlForm { ID = "form1" };
				this.Controls.Add( form );
				WebGroupBox box = new WebGroupBox { ID = "box", Text = this.Request.QueryString[ "title" ] };
				if ( this.Request.QueryString[ "align" ] != null )
					box.TitleAlignment = (TextAlignment)Enum.Parse( typeof( TextAlignment ), this.Request.QueryString[ "align" ] );
				if ( this.Request.QueryString[ "color" ] != null )
					box.ForeColor = ColorTranslator.FromHtml( this.Request.QueryString[ "color" ] );
				box.Controls.Add( new Label { Text = "child" } );
				form.Controls.Add( box );
				base.OnInit( e );
			}
		}

		[Fact]
		public void ExamplePageShowsFieldsetWithLegendAndChildren()
		{
			string html = PageHost.Shared.Request( "Default.aspx", "Mozilla/5.0" );

			int fieldset = html.IndexOf( "<fieldset class=\"iggrpbxbrdr Contact_ctl\" id=\"Contact\">" );
			Assert.True( fieldset >= 0, html );
			int legend = html.IndexOf( "<legend align=\"left\">", fieldset );
			int title = html.IndexOf( "Contact", legend );
			int child = html.IndexOf( "<input type=\"text\" name=\"Name\"", title );
			int end = html.IndexOf( "</fieldset>", child );
			Assert.True( legend > fieldset && title > legend && child > title && end > child, html );
			Assert.Contains( "<style type=\"text/css\">.Contact_ctl{background-color:#F0F0F0;}</style>", html );
		}

		[Theory]
		[InlineData( "Left", IE8, "<legend align=\"left\" style=\"margin-left:6px;\">" )]
		[InlineData( "Right", IE8, "<legend align=\"right\" style=\"margin-right:6px;\">" )]
		[InlineData( "Center", IE8, "<legend align=\"center\">" )]
		[InlineData( "Left", IE7Compat, "<legend align=\"left\">" )]
		[InlineData( "Right", "Mozilla/5.0", "<legend align=\"right\">" )]
		public void LegendFollowsAlignmentAndBrowser( string align, string userAgent, string legend )
		{
			string html = PageHost.Shared.Run( typeof( GroupBoxPage ), "title=Contact&align=" + align, userAgent );

			Assert.Contains( legend, html );
		}

		[Fact]
		public void ForeColorColoursTheLegend()
		{
			string html = PageHost.Shared.Run( typeof( GroupBoxPage ), "title=Contact&color=%23123456" );

			Assert.Contains( "<legend align=\"left\" style=\"color:#123456;\">", html );
		}

		[Fact]
		public void BlankTitleGivesNoLegend()
		{
			string html = PageHost.Shared.Run( typeof( GroupBoxPage ), "title=%20%20" );

			Assert.Contains( "<fieldset class=\"iggrpbxbrdr\" id=\"box\">", html );
			Assert.DoesNotContain( "<legend", html );
			Assert.Contains( "child", html );
		}
	}
}
