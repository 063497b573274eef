/*
 * Lets the page that hosts this non-visual control take part in app styling. The style set name,
 * style set path and enable switch are stored in ViewState, and styling work is handed to a
 * WebAgent that is created on first use. During Init the agent handles app styling for the control
 * and registers it with the page, and then design-time controls are refreshed. Each setter that
 * changes a stored value triggers the same refresh. Inherited appearance getters return fixed
 * values, and Render writes output only in design mode.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.WebUI;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;

#endregion

namespace Infragistics.WebUI.Misc
{
	#region WebPageStyler Class

	/// <summary>
	/// Used to gain app styling support for the hosting page.
	/// </summary>
    [ System.Drawing.ToolboxBitmap(typeof(WebPageStyler), "WebPage.WebPage.bmp")
    , DefaultProperty( "EnableAppStyling" )
    , NonVisualControl( true )
    , System.ComponentModel.LicenseProviderAttribute(typeof(Infragistics.WebUI.Shared.UltraLicenseProvider)) 
    , ToolboxData("<{0}:WebPageStyler runat=\"server\"></{0}:WebPageStyler>")
    , UltraLicenseAttribute("WebPageStyler")    ]
	public class WebPageStyler : WebControl, IProvideAppStyling, IUltraLicensedComponent
	{
		#region Private Variables

		/// <summary>
		/// Created on the first design-mode Render and reused for later renders, so it stays null
		/// at run time.
		/// </summary>
		private IProvideDesignTimeHtml			htmlDesigner;
		/// <summary>
		/// Holds the result of the constructor's licence check and is exposed through
		/// IUltraLicensedComponent.License; the as-cast leaves it null if the provider returns a
		/// licence of another type.
		/// </summary>
		private UltraLicense					license;

		/// <summary>
		/// Backing field for the WebAgent property and null until that property is first read.
		/// Members that read this field directly (DesignRefresh, ResolveImageUrl, Render) see null
		/// until then.
		/// </summary>
		private WebAgent						agent						= null;
		/// <summary>
		/// Only stored and returned through IProvideAppStyling.ParsedStyles; nothing in this class
		/// fills it.
		/// </summary>
		private ParsedStyleCollection           parsedStyles                = null;

		#endregion //Private Variables

		#region Constructor

        /// <summary>
        /// Initializes a new <see cref="WebPageStyler"/> instance.
        /// </summary>
		public WebPageStyler( )
		{
            // LicenseManager.Validate throws LicenseException when no valid licence can be
            // granted, so construction fails instead of producing an unlicensed instance.
            this.license = LicenseManager.Validate( typeof( WebPageStyler ), this ) as UltraLicense;
		}

		#endregion //Constructor

		#region OnInit

        /// <summary>
        /// Overridden. Raises the <see cref="Control.Init"/> event.
        /// </summary>
        /// <param name="e"></param>
		protected override void OnInit( EventArgs e )
		{
			// Reading the WebAgent property here creates the agent, so members that use the agent
			// field later in the page lifecycle find it non-null.
			this.WebAgent.HandleAppStylingOnInit( this );
			this.WebAgent.RegisterPageControl( this );

			// call refresh
			this.RefreshPage( );
			base.OnInit( e );
		}

		/// <summary>
		/// Shared by OnInit and the property setters; it passes the hosting Page to
		/// RefreshDesignTimeControls so design-time controls pick up the new settings.
		/// </summary>
		private void RefreshPage( )
		{
			// call refresh
			WebAgent.RefreshDesignTimeControls( this.Page );
		}

		#endregion //OnInit

		#region WebAgent Property

		/// <summary>
		/// Returns an initialized WebAgent instance. (Read-only)
		/// </summary>
		protected internal WebAgent WebAgent
		{
			// Each control instance gets one agent, created on first access and reused after that.
			get
			{
				//we need the client to be able to get this
				if (agent == null)
					agent = new WebAgent(this);
				return agent;
			}
		}

		#endregion //WebAgent Property

		#region StyleSetName

		/// <summary>
		/// Returns or sets the name of the style set for this control.
		/// </summary>
		[ Editor( "Infragistics.WebUI.Design.StyleSetNameEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )
		, LocalizedDescription( "LD_StyleSetName" )
		, LocalizedCategory( "LC_AppStyling" ) ]
		public string StyleSetName
		{
			get
			{
				// The ViewState key is "StyleName", not the property name. A missing entry, or any
				// value that is not a string, reads as an empty string.
				object stylename = this.ViewState["StyleName"];
				if (!(stylename is string))
					return string.Empty;
				else
					return (string)stylename;
			}
			set
			{
				// Comparing with the getter makes repeated assignments of the same value skip the
				// ViewState write and the refresh. Example: assigning null when nothing is stored
				// compares "" with null, which is unequal, so null is written and the refresh
				// runs, yet the getter still returns "".
				if (this.StyleSetName == value)
				{
					return;
				}

				this.ViewState["StyleName"] = value;
				this.RefreshPage( );
			}
		}

		#endregion //StyleSetName

		#region EnableAppStyling

		/// <summary>
		/// Specifies whether the control is AppStyling enabled.
		/// </summary>
		[ LocalizedDescription( "LD_EnableAppStyling" )
		, LocalizedCategory( "LC_AppStyling" )
		, DefaultValue( typeof( DefaultableBoolean ), "NotSet" ) ]
		public DefaultableBoolean EnableAppStyling
		{
			get
			{
				object o = this.ViewState[ "EnableAppStyling" ];
				// A missing entry reads as NotSet, which matches the DefaultValue attribute; any
				// stored value is assumed to be a DefaultableBoolean.
				return null != o ? (DefaultableBoolean)o : DefaultableBoolean.NotSet;
			}
			set
			{
				// Unlike the string properties, there is no equality check here, so every
				// assignment rewrites ViewState and refreshes, even when the value is unchanged.
				this.ViewState[ "EnableAppStyling" ] = value;
				this.RefreshPage( );
			}
		}

		#endregion //EnableAppStyling		

		#region StyleSetPath

		/// <summary>
		/// Returns or sets the path used to locate the style set within the application
		/// </summary>
		[ LocalizedDescription("LD_StyleSetPath")
		, LocalizedCategory("LC_AppStyling")
		, DefaultValue("") ]
		public string StyleSetPath 
		{
			get
			{
				object o = this.ViewState["StyleSetPath"];
				// Same rule as StyleSetName: a missing entry or a non-string value reads as an
				// empty string.
				if (!(o is string))
					return String.Empty;
				else
					return (string)o;
			}
			set
			{
				// Same-value guard; as with StyleSetName, assigning null over an empty state still
				// stores null and refreshes.
				if (this.StyleSetPath == value)
					return;

				this.ViewState["StyleSetPath"] = value;

				// call refresh for the page
				this.RefreshPage( );
			}
		}


		#endregion //StyleSetPath
 
		#region IProvideAppStyling Members

		string IProvideAppStyling.StyleSheetFileName
		{
			// The file name comes from the agent's StyleInfo, which creates the agent if needed;
			// the empty setter discards every assigned value.
			get { return this.WebAgent.StyleInfo.CssFileName; }
			set {}
		}

        string IProvideAppStyling.StylePrefix
        {
            // This control always reports an empty prefix, and assignments are ignored.
            get { return string.Empty; }
            set { }
        }

        ParsedStyleCollection IProvideAppStyling.ParsedStyles 
        { 
            get { return this.parsedStyles; }
            set { this.parsedStyles = value; }
        }        

		/// <summary>
		/// Calls through the agent field, so the agent must already exist, as it does after OnInit;
		/// if it does not, this call throws NullReferenceException.
		/// </summary>
		void IProvideAppStyling.DesignRefresh(bool enableAppStyling, string styleSetName, string styleSetPath)
		{
			this.agent.HandleDesignRefresh(enableAppStyling, styleSetName, styleSetPath);
		}

		string IProvideAppStyling.ResolveImageUrl(string url)
		{
			// When no agent exists yet, the URL is returned unchanged.
			if (this.agent != null)
				return this.agent.ResolveImageUrl(url);
			else
				return url;
		}

		/// <summary>
		/// Empty body: this control prepares no styles of its own here.
		/// </summary>
		void IProvideAppStyling.InitializeStyles()
		{
		}

		string IProvideAppStyling.StyleSetPathResolved
		{
			get
			{	
				// Goes through the WebAgent property, so reading this creates the agent if it does
				// not exist yet.
				return this.WebAgent.StyleSetPathResolved;
			}
		}

		string IProvideAppStyling.ImageDirectory
		{
			get
			{	
				// Always null, and the setter ignores assignments.
				return null;
			}
			set
			{
			}
		}

		
		#endregion //IProvideAppStyling Members

		#region IUltraLicensedComponent Members

		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				// Returns the licence captured in the constructor.
				return this.license;
			}
		}

		#endregion //IUltraLicensedComponent Members

		#region About

        [ DesignOnly(true)
		, Editor( "Infragistics.WebUI.Shared.AboutDialogEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )
		, LocalizedCategory("LC_Design")
		, LocalizedDescription("LD_Control_P_About")
		, EditorBrowsable(EditorBrowsableState.Never)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		, ParenthesizePropertyName( true ) ]
		public object About
		{
			// Always null. The attributes attach the about-dialog editor in the designer and hide
			// the property from serialization and IntelliSense.
			get{ return null; }
		}

		#endregion

		#region Hide Properties

		#region BorderColor

		/// <summary>
		/// Not currently supported. (Hidden)
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Drawing.Color BorderColor
		{
			// Only the getter is overridden, so the inherited setter still stores a value, but
			// reading it always returns an empty colour. The other hidden properties below follow
			// the same pattern.
			get
			{
				return new System.Drawing.Color();
			}
		}

		#endregion //BorderColor

		#region BorderStyle

		/// <summary>
		/// Not currently supported. (Hidden)
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override BorderStyle BorderStyle
		{
			get
			{
				return BorderStyle.NotSet;
			}
		}

		#endregion //BorderStyle

		#region BorderWidth

		/// <summary>
		/// Not currently supported. (Hidden)
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Unit BorderWidth
		{
			get
			{
				return new Unit();
			}
		}

		#endregion //BorderWidth
 
		#region BackColor

		/// <summary>
		/// Not currently supported. (Hidden)
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Drawing.Color BackColor
		{
			get
			{
				return System.Drawing.Color.Empty;
			}
		}

		#endregion //BackColor

		#region CssClass

		/// <summary>
		/// Not currently supported. (Hidden)
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override string CssClass
		{
			get
			{
				return string.Empty;
			}
		}

		#endregion //CssClass

		#region Enabled

		/// <summary>
		/// Not currently supported. (Hidden)
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Enabled
		{
			get
			{
				return true;
			}
		}

		#endregion //Enabled

		#region Font

		/// <summary>
		/// Not currently supported. (Hidden)
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override FontInfo Font
		{
			get
			{
				// Unlike the other hidden properties, Font returns the inherited value, so font
				// settings stay readable.
				return base.Font;
			}
		}

		#endregion //Font
 
		#region ForeColor

		/// <summary>
		/// Not currently supported. (Hidden)
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Drawing.Color ForeColor
		{
			get
			{
				return new System.Drawing.Color();
			}
		}

		#endregion //ForeColor

		#region Height

		/// <summary>
		/// Not currently supported. (Hidden)
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Unit Height
		{
			get
			{
				return Unit.Empty;
			}
		}

		#endregion //Height

		#region ToolTip

		/// <summary>
		/// Not currently supported. (Hidden)
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override string ToolTip
		{
			get
			{
				return string.Empty;
			}
		}

		#endregion //ToolTip

		#region Visible

		/// <summary>
		/// Not currently supported. (Hidden)
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Visible
		{
			get
			{
				// Always reports true, so assigning false does not change what this getter
				// returns.
				return true;
			}
		}

		#endregion //Visible		
 
		#region Width

		/// <summary>
		/// Not currently supported. (Hidden)
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Unit Width
		{
			get
			{
				return Unit.Empty;
			}
		}

		#endregion //Width 		
 
		#region AccessKey

		/// <summary>
		/// Not currently supported. (Hidden)
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override string AccessKey
		{
			get
			{
				return string.Empty;
			}
		}

		#endregion //AccessKey
 
		#region TabIndex

		/// <summary>
		/// Not currently supported. (Hidden)
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override short TabIndex
		{
			get
			{
				// Always reports -1, whatever value is assigned.
				return -1;
			}
		}

		#endregion //TabIndex

		#endregion //Hide Properties 
  
		#region Render
		
		/// <summary>
		/// Overridden. Renders the contents of the control to the supplied output using HTML.
		/// </summary>
		/// <param name="output"></param>
		protected override void Render(HtmlTextWriter output)
		{
			// Check to see if we are in DesignMode.  If we are, we want to output the appropriate 
			// rendering html that will show the user the approximate layout of their control without using ASP.NET 
			// to ensure that nothing breaks within the VS environment.
            if ( this.agent != null && this.agent.IsDesignMode )
			{
				// Cache the renderer so that it is only created once.
                if ( this.htmlDesigner == null )
                    this.htmlDesigner = new NonVisualDesignTimeRenderer( "Infragistics.WebUI.Misc.WebPage.img.appStylingPage.jpg", this, Unit.Pixel(46), Unit.Pixel(10), this.Attributes.CssStyle );

				// Only reached in design mode with an existing agent. At run time Render writes
				// nothing, because the base rendering is not called.
				string designerHtml = this.htmlDesigner.GetDesignTimeHtml( );

				// Write out the html we've generated.
				output.Write (designerHtml);
			}
		}

		#endregion //Render
	}

	#endregion //WebPageStyler Class
}
