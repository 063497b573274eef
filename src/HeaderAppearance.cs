namespace Infragistics.WebUI.Misc
{
	using System;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using System.Security.Permissions;

	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.Design;

	using Style = Infragistics.WebUI.Shared.Style;

	/// <summary>Holds UI appearance properties for the header.</summary>
	public class HeaderAppearance : WebComponentBase
	{
		private System.Web.UI.WebControls.WebControl parentControl;
		
		private Style style;

		/// <summary>Constructor.</summary>
		public HeaderAppearance( System.Web.UI.WebControls.WebControl parentControl ) : 
			this( parentControl, false )
		{
		}

		/// <summary>Constructor.</summary>
		public HeaderAppearance( System.Web.UI.WebControls.WebControl parentControl, bool isTrackingViewState )
		{
			// track viewstate
			if ( isTrackingViewState )
				TrackViewState();

			// hold ref to parent web control
			this.parentControl = parentControl;
		}	

		/// <summary>Holds a reference to the parent web control.</summary>
		private WebControl ParentControl
		{
			get { return this.parentControl; }
			set { this.parentControl = value; }
		}

		#region Style
		/// <summary>Gets the object that specifies the style attributes for this element.</summary>
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		[LocalizedDescription("LD_HeaderAppearance_P_Style")]
		public Style Style
		{
			get
			{
				if ( this.style == null )
					this.style = new Style( this.IsTrackingViewState );

				return this.style;
			}
		}
		
		/// <summary>Gets a value indicating whether the Style property should be serialized.</summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public bool ShouldSerializeStyle()
		{
			return false;
		}

		/// <summary>Resets the Style property.</summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public void ResetStyle()
		{
			this.Style.Reset();
		}

		/// <summary>
		/// The Style object that specifies the style attributes for this element.
		/// </summary>
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_HeaderAppearance_P_Style")]
		public Style Styles
		{
			get
			{
				return this.Style;
			}
		}

		/// <summary>
		/// When true, serializes <see cref="Styles"/> to InitializeComponent.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public bool ShouldSerializeStyles()
		{
			return (this.style != null && !this.Style.IsEmpty());
		}

		/// <summary>
		/// Resets <see cref="Styles"/> to default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public void ResetStyles()
		{
			this.ResetStyle();
		}
		#endregion
		
		/// <summary>
		/// Determines if specific properties in this class instance should be serialized 
		/// into their code behind.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeStyles();
		}

		/// <summary>Returns this instance to its default values.</summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public override void Reset()
		{
			base.Reset();

			this.ResetStyle();
		}

		/// <summary>Enables a server control to maintain its state across multiple browser requests for the same page.</summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public override object SaveViewState()
		{
			object baseState = base.SaveViewState(); 
			object styleState = ( this.style != null && !this.style.IsEmpty() ) ? ((IStateManager)this.style).SaveViewState() : null;
			return new Pair( baseState, styleState );
		}

		/// <summary>Enables a server control to maintain its state across multiple browser requests for the same page.</summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public override void LoadViewState( object state )
		{
			Pair pair = state as Pair;
			if ( pair != null )
			{
				base.LoadViewState( pair.First );
				if ( pair.Second != null )
					((IStateManager)this.Style).LoadViewState( pair.Second );
			}
		}

		/// <summary>Informs ASP.NET to track view state changes.</summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public override void TrackViewState()
		{
			base.TrackViewState();

			if ( this.style != null )
				((IStateManager)this.Style).TrackViewState();				
		}

		/// <summary>
		/// For design-time rendering of this object that has no attributes.
		/// </summary>
		public override string ToString()
		{
			if ( this.ShouldSerialize() == false )
				return String.Empty;

			return SR.GetString( "LS_HasData" );
		}
	}
}
