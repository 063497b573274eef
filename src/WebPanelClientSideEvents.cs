using System;

namespace Infragistics.WebUI.Misc
{
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	using Infragistics.WebUI.Design;
	using Infragistics.WebUI.Shared;
	
	/// <summary>
	/// This class contains the ClientSideEvents that may occur on the client.
	/// </summary>
	public class WebPanelClientSideEvents : WebComponentBase
	{
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.1013, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		/// <summary>
		///  Default constructor.
		/// </summary>
		public WebPanelClientSideEvents() : this( false ) 
		{}

		/// <summary>
		///  Overloaded constructor.
		/// </summary>
		/// <param name="trackViewState"> Whether to track events(for Web Form). </param>
		public WebPanelClientSideEvents( bool trackViewState )
		{
			if ( trackViewState )
				TrackViewState();
		}

		/// <summary>
		///  Specifies the name or body of the script function to execute when the client side event happens.
		/// </summary>
        [DefaultValue(typeof(string), null)]
        [NotifyParentProperty(true)]
        [Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
        [ClientSideEventArguments("oWebPanel, oEvent")]
		[LocalizedDescription("LD_WebPanelClientSideEvents_P_ExpandedStateChanging")]
		public string ExpandedStateChanging
		{
			get
			{
				object o = ViewState[ "Expanding" ];
				if ( o == null )
					return String.Empty;
				else
					return (string) o;
			}
			set
			{
				ViewState[ "Expanding" ] = value;
			}
		}

		/// <summary>
		///  Specifies the name or body of the script function to execute when the client side event happens.
		/// </summary>
		[LocalizedDescription("LD_WebPanelClientSideEvents_P_ExpandedStateChanged")]
        [DefaultValue(typeof(string), null)]
        [NotifyParentProperty(true)]
        [Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
        [ClientSideEventArguments("oWebPanel, oEvent")]
		public string ExpandedStateChanged
		{
			get
			{
				object o = ViewState[ "Expanded" ];
				if ( o == null )
					return String.Empty;
				else
					return (string) o;
			}
			set
			{
				ViewState[ "Expanded" ] = value;
			}
		}

		/// <summary>
		/// Determines if the value should be serialized to the InitializationScript and Properties objects.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerialize()
		{
			return ViewState != null && ViewState.Count > 0;
		}

		/// <summary>
		/// For design-time rendering of this object that has no attributes.
		/// </summary>
		public override string ToString()
		{
			if ( ShouldSerialize() == false )
				return String.Empty;

			return SR.GetString( "LS_HasData" );
		}
	}
}
