using System;
using System.ComponentModel;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// Determines which panel state changes cause an autopostback.
	/// </summary>
	public class WebPanelAutoPostBack : WebComponentBase
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public WebPanelAutoPostBack() : this ( false ) {}

		/// <summary>
		/// Overloaded constructor.
		/// </summary>
		/// <param name="trackViewState">Whether to track view state.</param>
		public WebPanelAutoPostBack( bool trackViewState ) 
		{
			if ( trackViewState)
				TrackViewState();
		}

		/// <summary>
		/// Determines if an autopostback is performed when the panel is expanded.
		/// </summary>
		[LocalizedDescription("LD_WebPanelAutoPostBack_P_ExpandedStateChanged")]
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		public bool ExpandedStateChanged
		{
			get
			{
				object obj = ViewState[ "Expanded" ];

				if ( obj == null )
					return true;

				return (bool) obj;
			}
			set 
			{
				ViewState[ "Expanded" ] = value;
			}
		}

		/// <summary>
		/// Determines if an autopostback is performed when the panel is collapsed.
		/// </summary>
		[LocalizedDescription("LD_WebPanelAutoPostBack_P_ExpandedStateChanging")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool ExpandedStateChanging
		{
			get
			{
				object obj = ViewState[ "Expanding" ];

				if ( obj == null )
					return true;

				return (bool) obj;
			}
			set 
			{
				ViewState[ "Expanding" ] = value;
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
