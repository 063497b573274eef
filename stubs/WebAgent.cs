// Stand-in for the maker's WebAgent (namespace Infragistics.WebUI.Shared), the app styling
// subsystem, which is not to be had here. App styling is off: style sets are never loaded, so the
// agent only keeps the page control, tells design mode and hands URLs back unchanged.
using System;
using System.Web.UI;
using Infragistics.WebUI.Shared.AppStyling;

namespace Infragistics.WebUI.Shared
{
	/// <summary>Handles app styling for one control.</summary>
	public class WebAgent
	{
		/// <summary>Key under which the page keeps its page control in Page.Items.</summary>
		public const string PageControlKey = "Infragistics.WebUI.Shared.WebAgent.PageControl";

		private Control control;
		private AppStylingManager manager = new AppStylingManager();
		private StyleInfo styleInfo = new StyleInfo();

		public WebAgent( Control control ) : this( control, StyleInfoNames.WebPanel )
		{
		}

		public WebAgent( Control control, StyleInfoNames styleInfoName )
		{
			this.control = control;
		}

		/// <summary>True when the control's Site is in design mode.</summary>
		public bool IsDesignMode
		{
			get { return this.control != null && this.control.Site != null && this.control.Site.DesignMode; }
		}

		/// <summary>App styling is off in this stand-in.</summary>
		public bool EnableAppStylingResolved
		{
			get { return false; }
		}

		public AppStylingManager AppStylingManager
		{
			get { return this.manager; }
		}

		public StyleInfo StyleInfo
		{
			get { return this.styleInfo; }
		}

		public string StyleSetPathResolved
		{
			get { return string.Empty; }
		}

		public void HandleAppStylingOnInit( Control c )
		{
		}

		/// <summary>Keeps the control in its page's Items.</summary>
		public void RegisterPageControl( Control c )
		{
			if ( c != null && c.Page != null )
				c.Page.Items[ PageControlKey ] = c;
		}

		/// <summary>In design mode, hands the current settings to the page's app styling controls.</summary>
		public void RefreshDesignTimeControls( Page page )
		{
			if ( page == null || !this.IsDesignMode )
				return;
			this.Refresh( page );
		}

		private void Refresh( Control parent )
		{
			foreach ( Control child in parent.Controls )
			{
				IProvideAppStyling styled = child as IProvideAppStyling;
				if ( styled != null )
					styled.DesignRefresh( this.manager.EnableAppStyling, this.manager.StyleSetName, this.manager.StyleSetPath );
				this.Refresh( child );
			}
		}

		public HtmlTextWriter HandleInitRender( HtmlTextWriter writer )
		{
			return writer;
		}

		public void HandleAppStylingRender( HtmlTextWriter writer )
		{
		}

		public void HandlePostRender()
		{
		}

		public void HandleAppStylingPreRender()
		{
		}

		public void HandleAppStylingInitializeStyles()
		{
		}

		public void HandleDesignRefresh( bool enableAppStyling, string styleSetName, string styleSetPath )
		{
		}

		public string ImageDirectoryResolved()
		{
			return string.Empty;
		}

		public string ResolveImageUrl( string url )
		{
			return url;
		}
	}

	/// <summary>The app styling settings in effect: none, as app styling is off.</summary>
	public class AppStylingManager
	{
		public bool EnableAppStyling
		{
			get { return false; }
		}

		public string StyleSetName
		{
			get { return string.Empty; }
		}

		public string StyleSetPath
		{
			get { return string.Empty; }
		}
	}

	/// <summary>The style sheet of a control's style info: none, as app styling is off.</summary>
	public class StyleInfo
	{
		public string CssFileName
		{
			get { return string.Empty; }
		}

		public string CssPrefix
		{
			get { return string.Empty; }
		}
	}
}
