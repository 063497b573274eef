// Stand-in for the maker's shared assembly (namespace Infragistics.WebUI.Shared), which is not
// to be had here. It holds only the members that the library calls, written from those calls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>Description of a member, given as the key of its localized text.</summary>
	[AttributeUsage( AttributeTargets.All )]
	public class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute( string key ) : base( key ) { }
	}

	/// <summary>Category of a member, given as the key of its localized text.</summary>
	[AttributeUsage( AttributeTargets.All )]
	public class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute( string key ) : base( key ) { }
	}

	/// <summary>Names the product that a licensed control belongs to.</summary>
	[AttributeUsage( AttributeTargets.Class )]
	public class UltraLicenseAttribute : Attribute
	{
		private string productName;

		public UltraLicenseAttribute( string productName )
		{
			this.productName = productName;
		}

		public string ProductName
		{
			get { return this.productName; }
		}
	}

	/// <summary>The licence that a licensed control holds.</summary>
	public abstract class UltraLicense : License
	{
	}

	/// <summary>Gives access to the licence a control was granted.</summary>
	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}

	/// <summary>
	/// Stand-in for the licence provider. It always refuses: no licence is ever granted, so
	/// LicenseManager.Validate throws a LicenseException for every control that names it.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense( LicenseContext context, Type type, object instance, bool allowExceptions )
		{
			return null;
		}
	}

	/// <summary>The shared string table.</summary>
	public static class SR
	{
		private static readonly Hashtable strings = new Hashtable
		{
			{ "LS_HasData", "(Has Data)" }
		};

		/// <summary>Returns the text of the key, or the key itself when the table lacks it.</summary>
		public static string GetString( string key )
		{
			string text = strings[ key ] as string;
			return text == null ? key : text;
		}
	}

	public enum DefaultableBoolean
	{
		NotSet,
		True,
		False
	}

	/// <summary>Mouse cursors; Default writes no cursor, the others their CSS name.</summary>
	public enum Cursors
	{
		Default,
		Auto,
		Crosshair,
		Pointer,
		Move,
		Text,
		Wait,
		Help
	}

	/// <summary>The padding of a Style, kept in that style's view state.</summary>
	public class Padding
	{
		private StateBag viewState;

		internal Padding( StateBag viewState )
		{
			this.viewState = viewState;
		}

		[NotifyParentProperty( true )]
		public Unit Left
		{
			get { return this.GetUnit( "PaddingLeft" ); }
			set { this.viewState[ "PaddingLeft" ] = value; }
		}

		[NotifyParentProperty( true )]
		public Unit Top
		{
			get { return this.GetUnit( "PaddingTop" ); }
			set { this.viewState[ "PaddingTop" ] = value; }
		}

		[NotifyParentProperty( true )]
		public Unit Right
		{
			get { return this.GetUnit( "PaddingRight" ); }
			set { this.viewState[ "PaddingRight" ] = value; }
		}

		[NotifyParentProperty( true )]
		public Unit Bottom
		{
			get { return this.GetUnit( "PaddingBottom" ); }
			set { this.viewState[ "PaddingBottom" ] = value; }
		}

		internal bool IsEmpty
		{
			get { return this.Left.IsEmpty && this.Top.IsEmpty && this.Right.IsEmpty && this.Bottom.IsEmpty; }
		}

		public void Reset()
		{
			this.viewState.Remove( "PaddingLeft" );
			this.viewState.Remove( "PaddingTop" );
			this.viewState.Remove( "PaddingRight" );
			this.viewState.Remove( "PaddingBottom" );
		}

		private Unit GetUnit( string key )
		{
			object o = this.viewState[ key ];
			return o == null ? Unit.Empty : (Unit)o;
		}

		public override string ToString()
		{
			return string.Empty;
		}
	}

	/// <summary>A web style with a background image, a cursor and a padding besides.</summary>
	public class Style : System.Web.UI.WebControls.Style
	{
		private Padding padding;

		public Style( )
		{
		}

		public Style( bool isTrackingViewState )
		{
			if ( isTrackingViewState )
				((IStateManager)this).TrackViewState();
		}

		[NotifyParentProperty( true ), DefaultValue( "" )]
		public string BackgroundImage
		{
			get
			{
				object o = this.ViewState[ "BackgroundImage" ];
				return o == null ? string.Empty : (string)o;
			}
			set { this.ViewState[ "BackgroundImage" ] = value; }
		}

		[NotifyParentProperty( true ), DefaultValue( Cursors.Default )]
		public Cursors Cursor
		{
			get
			{
				object o = this.ViewState[ "Cursor" ];
				return o == null ? Cursors.Default : (Cursors)o;
			}
			set { this.ViewState[ "Cursor" ] = value; }
		}

		[NotifyParentProperty( true ), TypeConverter( typeof( ExpandableObjectConverter ) )]
		public Padding Padding
		{
			get
			{
				if ( this.padding == null )
					this.padding = new Padding( this.ViewState );
				return this.padding;
			}
		}

		/// <summary>True when nothing is set, this style's own members included.</summary>
		public new bool IsEmpty()
		{
			return base.IsEmpty && this.BackgroundImage.Length == 0 && this.Cursor == Cursors.Default && this.Padding.IsEmpty;
		}

		public override void Reset()
		{
			base.Reset();
			this.ViewState.Remove( "BackgroundImage" );
			this.ViewState.Remove( "Cursor" );
			this.Padding.Reset();
		}

		protected override void FillStyleAttributes( CssStyleCollection attributes, IUrlResolutionService urlResolver )
		{
			base.FillStyleAttributes( attributes, urlResolver );
			string image = this.BackgroundImage;
			if ( image.Length > 0 )
			{
				if ( urlResolver != null )
					image = urlResolver.ResolveClientUrl( image );
				attributes[ HtmlTextWriterStyle.BackgroundImage ] = "url(" + image + ")";
			}
			if ( this.Cursor != Cursors.Default )
				attributes[ HtmlTextWriterStyle.Cursor ] = this.Cursor.ToString().ToLowerInvariant();
			Padding p = this.Padding;
			if ( !p.Left.IsEmpty ) attributes[ HtmlTextWriterStyle.PaddingLeft ] = p.Left.ToString();
			if ( !p.Top.IsEmpty ) attributes[ HtmlTextWriterStyle.PaddingTop ] = p.Top.ToString();
			if ( !p.Right.IsEmpty ) attributes[ HtmlTextWriterStyle.PaddingRight ] = p.Right.ToString();
			if ( !p.Bottom.IsEmpty ) attributes[ HtmlTextWriterStyle.PaddingBottom ] = p.Bottom.ToString();
		}
	}

	/// <summary>Base of the settings objects: their values live in a view state of their own.</summary>
	public class WebComponentBase : IStateManager
	{
		private StateBag viewState;
		private bool isTrackingViewState;

		protected StateBag ViewState
		{
			get
			{
				if ( this.viewState == null )
				{
					this.viewState = new StateBag();
					if ( this.isTrackingViewState )
						((IStateManager)this.viewState).TrackViewState();
				}
				return this.viewState;
			}
		}

		[Browsable( false )]
		public bool IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		public virtual void TrackViewState()
		{
			this.isTrackingViewState = true;
			if ( this.viewState != null )
				((IStateManager)this.viewState).TrackViewState();
		}

		public virtual object SaveViewState()
		{
			return this.viewState == null ? null : ((IStateManager)this.viewState).SaveViewState();
		}

		public virtual void LoadViewState( object state )
		{
			if ( state != null )
				((IStateManager)this.ViewState).LoadViewState( state );
		}

		/// <summary>Clears the view state.</summary>
		public virtual void Reset()
		{
			if ( this.viewState != null )
				this.viewState.Clear();
		}
	}

	/// <summary>Styles parsed from a style set.</summary>
	public class ParsedStyleCollection : CollectionBase
	{
	}

	/// <summary>A control that takes part in app styling.</summary>
	public interface IProvideAppStyling
	{
		string StyleSheetFileName { get; set; }
		string StylePrefix { get; set; }
		string ImageDirectory { get; set; }
		ParsedStyleCollection ParsedStyles { get; set; }
		string StyleSetPathResolved { get; }
		void DesignRefresh( bool enableAppStyling, string styleSetName, string styleSetPath );
		string ResolveImageUrl( string url );
		void InitializeStyles();
	}
}

namespace Infragistics.WebUI.Shared.AppStyling
{
	/// <summary>The style infos of the app styling controls.</summary>
	public enum StyleInfoNames
	{
		WebPanel
	}
}

namespace Infragistics.WebUI.Shared.Util
{
	/// <summary>Resolves URLs against the control that uses them.</summary>
	public static class ClientScript
	{
		/// <summary>Resolves "~/" and relative URLs against the control; absolute ones stay.</summary>
		public static string ResolveUrl( string url, Control c )
		{
			if ( string.IsNullOrEmpty( url ) || url[ 0 ] == '/' || url.IndexOf( "://" ) >= 0 || c == null )
				return url;
			return c.ResolveUrl( url );
		}

		/// <summary>Resolves a directory as ResolveUrl does, ending it with a slash.</summary>
		public static string ResolveImageDirectory( string dir, Control c )
		{
			string resolved = ResolveUrl( dir, c );
			if ( string.IsNullOrEmpty( resolved ) || resolved.EndsWith( "/" ) )
				return resolved;
			return resolved + "/";
		}
	}
}
