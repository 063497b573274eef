// Stand-in for the maker's shared web control base types (namespace Infragistics.WebUI.WebControls),
// which are not to be had here. It holds only the members that the library calls, written from those calls.
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.WebControls
{
	/// <summary>The browser a control renders for.</summary>
	public enum BrowserTarget
	{
		Automatic,
		UpLevel
	}

	/// <summary>A control that resolves image URLs against its image directory.</summary>
	public interface IProvideImageDirectoryResolution
	{
		string ImageDirectory { get; }
		string ImageDirectoryResolved { get; }
		string ResolveImageUrl( string url );
	}

	/// <summary>What the requesting browser is.</summary>
	public class ClientInfo
	{
		private string userAgent;

		public ClientInfo( string userAgent )
		{
			this.userAgent = userAgent == null ? string.Empty : userAgent;
		}

		/// <summary>Internet Explorer 8: its user agent holds Trident/4.0.</summary>
		public bool IsIE8
		{
			get { return this.userAgent.IndexOf( "Trident/4.0", StringComparison.Ordinal ) >= 0; }
		}

		/// <summary>Internet Explorer in IE7 compatibility view: its user agent holds MSIE 7.0.</summary>
		public bool IsIE7Compat
		{
			get { return this.userAgent.IndexOf( "MSIE 7.0", StringComparison.Ordinal ) >= 0; }
		}
	}

	/// <summary>Base of the panel-like controls.</summary>
	[ParseChildren( false ), PersistChildren( true )]
	public abstract class WebPanelBase : WebControl
	{
		protected WebPanelBase( HtmlTextWriterTag tag ) : base( tag )
		{
		}

		/// <summary>True when the control's Site is in design mode.</summary>
		[Browsable( false )]
		public bool IsDesignMode
		{
			get { return this.Site != null && this.Site.DesignMode; }
		}

		public virtual BrowserTarget BrowserTarget
		{
			get
			{
				object o = this.ViewState[ "BrowserTarget" ];
				return o == null ? BrowserTarget.Automatic : (BrowserTarget)o;
			}
			set { this.ViewState[ "BrowserTarget" ] = value; }
		}

		public virtual string ImageDirectory
		{
			get { return string.Empty; }
			set { }
		}

		/// <summary>The web resource URL of an image embedded in the control's assembly, or null when there is none.</summary>
		public string GetEmbeddedImage( string url )
		{
			if ( string.IsNullOrEmpty( url ) || this.Page == null || this.GetType().Assembly.GetManifestResourceInfo( url ) == null )
				return null;
			return this.Page.ClientScript.GetWebResourceUrl( this.GetType(), url );
		}

		protected virtual string PresetMaskResourcePath
		{
			get { return null; }
		}

		/// <summary>The browser of the current request.</summary>
		[Browsable( false )]
		public ClientInfo Client
		{
			get
			{
				HttpContext context = this.Context;
				string userAgent = context == null ? null : context.Request.UserAgent;
				return new ClientInfo( userAgent );
			}
		}
	}

	/// <summary>An image with one URL for the expanded and one for the collapsed state.</summary>
	public class TwoStateImageButton : IStateManager
	{
		private IProvideImageDirectoryResolution owner;
		private StateBag viewState = new StateBag();
		private bool isTrackingViewState;

		public TwoStateImageButton( IProvideImageDirectoryResolution owner, bool isTrackingViewState )
		{
			this.owner = owner;
			if ( isTrackingViewState )
				((IStateManager)this).TrackViewState();
		}

		[NotifyParentProperty( true ), DefaultValue( "ig_pnlexpanded.gif" )]
		public string ExpandedImageUrl
		{
			get { return this.GetString( "ExpandedImageUrl", "ig_pnlexpanded.gif" ); }
			set { this.viewState[ "ExpandedImageUrl" ] = value; }
		}

		[NotifyParentProperty( true ), DefaultValue( "ig_pnlcollapsed.gif" )]
		public string CollapsedImageUrl
		{
			get { return this.GetString( "CollapsedImageUrl", "ig_pnlcollapsed.gif" ); }
			set { this.viewState[ "CollapsedImageUrl" ] = value; }
		}

		[NotifyParentProperty( true ), DefaultValue( "" )]
		public string AlternateText
		{
			get { return this.GetString( "AlternateText", string.Empty ); }
			set { this.viewState[ "AlternateText" ] = value; }
		}

		private string GetString( string key, string defaultValue )
		{
			object o = this.viewState[ key ];
			return o == null ? defaultValue : (string)o;
		}

		public bool ShouldSerialize()
		{
			return this.viewState.Count > 0;
		}

		public void Reset()
		{
			this.viewState.Clear();
		}

		public override string ToString()
		{
			return string.Empty;
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			this.isTrackingViewState = true;
			((IStateManager)this.viewState).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			return ((IStateManager)this.viewState).SaveViewState();
		}

		void IStateManager.LoadViewState( object state )
		{
			if ( state != null )
				((IStateManager)this.viewState).LoadViewState( state );
		}
	}
}
