/*
 * Holds the header settings of a collapsible panel control: its text, alignment and visibility,
 * three appearance objects for the expanded, hover and collapsed states, and an expansion
 * indicator button. Text, TextAlignment and Visible live in the header's own ViewState. The
 * appearances and the indicator are created on first read, and each receives the parent control
 * and the current tracking flag. The default-appearance shortcuts (BackColor, Font, Height and the
 * rest) read and write the expanded appearance's Style, so reading one creates that appearance.
 * SaveViewState packs the base state with a four-slot array of child states, LoadViewState expects
 * the same slot order, and TrackViewState passes tracking on only to children that already exist.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;


namespace Infragistics.WebUI.Misc
{
	#region PanelHeader Class
	public class PanelHeader : WebComponentBase
	{	
		
		#region Private Members
		/// <summary>
		/// Created on the first read of ExpandedAppearance and shared by every default-appearance
		/// shortcut property; null means nothing has been set, which the ShouldSerialize and Reset
		/// methods check for.
		/// </summary>
		private HeaderAppearance expandedAppearance;
		private HeaderAppearance hoverAppearance;
		private HeaderAppearance collapsedAppearance;
		/// <summary>
		/// Backing field for ExpansionIndicator; it stays null until that property is first read.
		/// </summary>
		private TwoStateImageButton buttonImage;
		/// <summary>
		/// Given to each appearance created on demand, cast for the indicator, and used by
		/// UpdateDesigner to reach the design-time site.
		/// </summary>
		private System.Web.UI.WebControls.WebControl parentControl;
		#endregion
		
		#region Constructors
		/// <summary>
		/// Starts with tracking off; the owner must call TrackViewState later for changes to be
		/// recorded.
		/// </summary>
		public PanelHeader( System.Web.UI.WebControls.WebControl parentControl ) : this( parentControl, false ) { }

		public PanelHeader( System.Web.UI.WebControls.WebControl parentControl, bool isTrackingViewState )
		{
			this.parentControl = parentControl;
			// At this point no children exist yet, so only the base state is tracked. Children
			// created afterwards read IsTrackingViewState when they are built and so start
			// tracked.
			if ( isTrackingViewState )
			{
				this.TrackViewState();
			}
		}

		#endregion //Constructors

		#region Private Properties
        /// <summary>
        /// The lazy getters read this value at the moment they build an appearance or the
        /// indicator.
        /// </summary>
        private System.Web.UI.WebControls.WebControl ParentControl
		{
			get
			{
				return this.parentControl;
			}
			set
			{
				this.parentControl = value;
			}
		}
		#endregion // Private Properties

		#region Public Properties
		#region Behavior
		#region Text
		
		[NotifyParentProperty( true )]		
		[LocalizedDescription("LD_PanelHeader_P_Text")]
		[Localizable(true), DefaultValue(typeof(string), "")]
		public string Text
		{
			get
			{
				object rt = this.ViewState[ "Text" ];
				// A missing key gives an empty string; any stored value comes back through
				// ToString.
				return rt == null ? string.Empty : rt.ToString( );
			}
			set
			{
				this.ViewState[ "Text" ] = value;
			}
		}
		#endregion Text

		#region TextAlignment
		[NotifyParentProperty( true )]

		[LocalizedDescription("LD_PanelHeader_P_TextAlignment")]
		[DefaultValue( Infragistics.WebUI.Misc.TextAlignment.Center )]
		public TextAlignment TextAlignment
		{
			get
			{
				object rt = this.ViewState[ "TextAlignment" ];
				// An unset value reads as Center, the same value as the DefaultValue attribute, so
				// the designer does not persist it.
				return rt == null ? TextAlignment.Center : (TextAlignment)rt;
			}
			set
			{
				this.ViewState[ "TextAlignment" ] = value;
			}
		}
		#endregion TextAlignment	
		#endregion // Behavior

		#region Appearance
		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_PanelHeader_P_ExpandedAppearance")]
		[LocalizedCategory( "LC_Appearances" )]
		[PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public HeaderAppearance ExpandedAppearance
		{
			get
			{
				// Passing IsTrackingViewState means an appearance created after tracking began
				// records its changes at once. One created earlier is switched on later by
				// TrackViewState.
				if ( null == this.expandedAppearance ) this.expandedAppearance = new HeaderAppearance( this.ParentControl, this.IsTrackingViewState );
				return this.expandedAppearance;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public bool ShouldSerializeExpandedAppearance()
		{
			// Tests the field before calling the getter, so asking the question never creates the
			// appearance.
			return null != this.expandedAppearance && this.ExpandedAppearance.ShouldSerialize();
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public void ResetExpandedAppearance()
		{
			// Does nothing if the appearance was never created, since there is nothing to clear.
			if ( null != this.expandedAppearance ) this.ExpandedAppearance.Reset();
		}

		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_PanelHeader_P_HoverAppearance")]
		[LocalizedCategory( "LC_Appearances" )]
		[PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public HeaderAppearance HoverAppearance
		{
			get
			{
				// Lazily created in the same way as the expanded appearance, with the same
				// tracking rule.
				if ( null == this.hoverAppearance ) this.hoverAppearance = new HeaderAppearance( this.ParentControl, this.IsTrackingViewState );
				return this.hoverAppearance;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public bool ShouldSerializeHoverAppearance()
		{
			// The field check keeps SaveViewState and ShouldSerialize from creating an empty hover
			// appearance.
			return null != this.hoverAppearance && this.HoverAppearance.ShouldSerialize();
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public void ResetHoverAppearance()
		{
			if ( null != this.hoverAppearance ) this.HoverAppearance.Reset();
		}

		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_PanelHeader_P_CollapsedAppearance")]
		[LocalizedCategory( "LC_Appearances" )]
		[PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public HeaderAppearance CollapsedAppearance
		{
			get
			{
				// Lazily created like the other two appearances; all three share the same parent
				// control.
				if ( null == this.collapsedAppearance ) this.collapsedAppearance = new HeaderAppearance( this.ParentControl, this.IsTrackingViewState );
				return this.collapsedAppearance;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public bool ShouldSerializeCollapsedAppearance()
		{
			return null != this.collapsedAppearance && this.CollapsedAppearance.ShouldSerialize();
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public void ResetCollapsedAppearance()
		{
			if ( null != this.collapsedAppearance ) this.CollapsedAppearance.Reset();
		}

		#region BackColor

		[NotifyParentProperty( true )]		
		[LocalizedDescription("LD_PanelHeader_P_BackColor")]
		[LocalizedCategory( "LC_Default Appearance" )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Color BackColor
		{
			
			get
			{
				// This and the other default-appearance shortcuts write nothing of their own.
				// Setting BackColor here is the same as setting
				// ExpandedAppearance.Style.BackColor. The value is persisted through
				// ExpandedAppearance, whose visibility is Content, while Hidden keeps it from
				// being written twice.
				return this.ExpandedAppearance.Style.BackColor;
			}
			set
			{
				this.ExpandedAppearance.Style.BackColor = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public void ResetBackColor()
		{
			// Color.Empty is the unset color, so after this the style no longer carries a back
			// color.
			if ( null != this.expandedAppearance ) this.ExpandedAppearance.Style.BackColor = Color.Empty;
		}

		#endregion //BackColor

		#region ForeColor

		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_PanelHeader_P_ForeColor")]
		[LocalizedCategory( "LC_Default Appearance" )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Color ForeColor
		{
			get
			{
				return this.ExpandedAppearance.Style.ForeColor;
			}
			set
			{
				this.ExpandedAppearance.Style.ForeColor = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public void ResetForeColor()
		{
			if ( null != this.expandedAppearance ) this.ExpandedAppearance.Style.ForeColor = Color.Empty;
		}

		#endregion //ForeColor

		#region Font

		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_PanelHeader_P_Font")]
		[LocalizedCategory( "LC_Default Appearance" )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public FontInfo Font
		{
			get
			{
				// There is no setter; callers change the returned FontInfo in place. There is also
				// no Reset method for it.
				return this.ExpandedAppearance.Style.Font;
			}
		}

		#endregion //Font

		#region BackgroundImage

		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_PanelHeader_P_BackgroundImage")]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Misc.v10.3.Design, Version=10.3.20103.1013, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor) )]
		[LocalizedCategory( "LC_Default Appearance" )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string BackgroundImage
		{
			
			get
			{
				return this.ExpandedAppearance.Style.BackgroundImage;
			}
			set
			{
				this.ExpandedAppearance.Style.BackgroundImage = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public void ResetBackgroundImage()
		{
			// An empty path clears the background image.
			if ( null != this.expandedAppearance ) this.ExpandedAppearance.Style.BackgroundImage = string.Empty;
		}

		#endregion //BackgroundImage

		#region BorderStyle

		[NotifyParentProperty( true )]		
		[LocalizedDescription("LD_PanelHeader_P_BorderStyle")]
		[LocalizedCategory( "LC_Default Appearance" )]
		[DefaultValue( BorderStyle.NotSet )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Web.UI.WebControls.BorderStyle BorderStyle
		{
			
			get
			{
				return this.ExpandedAppearance.Style.BorderStyle;
			}
			set
			{
				this.ExpandedAppearance.Style.BorderStyle = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public void ResetBorderStyle()
		{
			// NotSet matches the DefaultValue attribute on the property.
			if ( null != this.expandedAppearance ) this.ExpandedAppearance.Style.BorderStyle = BorderStyle.NotSet;
		}
		#endregion //BorderStyle

		#region BorderColor

		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_PanelHeader_P_BorderColor")]
		[LocalizedCategory( "LC_Default Appearance" )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Color BorderColor
		{
			
			get
			{
				return this.ExpandedAppearance.Style.BorderColor;
			}
			set
			{
				this.ExpandedAppearance.Style.BorderColor = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public void ResetBorderColor()
		{
			if ( null != this.expandedAppearance ) this.ExpandedAppearance.Style.BorderColor = Color.Empty;
		}

		#endregion //BorderColor

        #region BorderWidth

        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_PanelHeader_P_BorderWidth")]
		[LocalizedCategory( "LC_Default Appearance" )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Web.UI.WebControls.Unit BorderWidth
		{
			
			get
			{
				return this.ExpandedAppearance.Style.BorderWidth;
			}
			set
			{
				this.ExpandedAppearance.Style.BorderWidth = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public void ResetBorderWidth()
		{
			if ( null != this.expandedAppearance ) this.ExpandedAppearance.Style.BorderWidth = Unit.Empty;
		}

		#endregion //BorderWidth

		#region Cursor

		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_PanelHeader_P_Cursor")]
		[LocalizedCategory( "LC_Default Appearance" )]
		[DefaultValue( Infragistics.WebUI.Shared.Cursors.Default )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.WebUI.Shared.Cursors Cursor
		{
			
			get
			{
				return this.ExpandedAppearance.Style.Cursor;
			}
			set
			{
				this.ExpandedAppearance.Style.Cursor = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public void ResetCursor()
		{
			// Returns the cursor to the value named in the DefaultValue attribute.
			if ( null != this.expandedAppearance ) this.ExpandedAppearance.Style.Cursor = Infragistics.WebUI.Shared.Cursors.Default;
		}

		#endregion //Cursor

		#region Padding

		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_PanelHeader_P_Padding")]
		[LocalizedCategory( "LC_Default Appearance" )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public Infragistics.WebUI.Shared.Padding Padding
		{
			get
			{
				// Like Font, this is read-only and changed in place, so ResetPadding calls Reset
				// on the object instead of assigning a new one.
				return this.ExpandedAppearance.Style.Padding;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public void ResetPadding()
		{
			if ( null != this.expandedAppearance ) this.ExpandedAppearance.Style.Padding.Reset();
		}

		#endregion Padding

		#region Height

		[NotifyParentProperty( true )]		
		[LocalizedDescription("LD_PanelHeader_P_Height")]
		[LocalizedCategory( "LC_Default Appearance" )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Web.UI.WebControls.Unit Height
		{
			
			get
			{
				return this.ExpandedAppearance.Style.Height;
			}
			set
			{
				this.ExpandedAppearance.Style.Height = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public void ResetHeight()
		{
			if ( null != this.expandedAppearance ) this.ExpandedAppearance.Style.Height = Unit.Empty;
		}

		#endregion //Height

		#region Visible

		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_PanelHeader_P_Visible")]
		[LocalizedCategory( "LC_Default Appearance" )]
		[DefaultValue( true )]
		public bool Visible
		{
			get
			{
				object rt = this.ViewState[ "Visible" ];
				// An unset value means visible. The value is kept in the header's ViewState, not
				// in an appearance style, so setting it counts toward ViewState.Count in
				// ShouldSerialize.
				return rt == null ? true : (bool)rt;
			}
			set
			{
				this.ViewState[ "Visible" ] = value;
			}
		}

		#endregion Visible	
		#endregion // Appearance

		#region Expansion Indicator

		[NotifyParentProperty( true ),
		 LocalizedDescription("LD_PanelHeader_P_ExpansionIndicator"),
		 PersistenceMode(PersistenceMode.InnerProperty),
		 TypeConverter(typeof(ExpandableObjectConverter))]

		public TwoStateImageButton ExpansionIndicator
		{
			get
			{
				// The parent is cast with as, so a parent that does not implement
				// IProvideImageDirectoryResolution passes null. The tracking flag follows the same
				// rule as the appearances.
				if ( null == this.buttonImage ) this.buttonImage = new TwoStateImageButton( this.ParentControl as IProvideImageDirectoryResolution, this.IsTrackingViewState );
				return this.buttonImage;					
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public bool ShouldSerializeExpansionIndicator()
		{
			return null != this.buttonImage && this.buttonImage.ShouldSerialize();
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public void ResetExpansionIndicator()
		{
			// Unlike the other reset methods, this one always notifies the designer, even when the
			// indicator was never created.
			if ( null != this.buttonImage ) this.ExpansionIndicator.Reset();

			this.UpdateDesigner();
		}

		private void UpdateDesigner()
		{
			// Without a parent or a site nothing happens, so outside a design surface this method
			// is a no-op.
			if ( null != parentControl && null != parentControl.Site )
			{
				//Update Design Surface
				System.ComponentModel.Design.IComponentChangeService cs = parentControl.Site.GetService( typeof( System.ComponentModel.Design.IComponentChangeService ) ) as System.ComponentModel.Design.IComponentChangeService;

				if ( null != cs )
				{
					// Passing null for the member and for both values reports a change to the
					// whole parent, which lets the design surface refresh it.
					cs.OnComponentChanged( parentControl, null, null, null );
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override object SaveViewState()
		{			
			object baseState = base.SaveViewState();
			// The slot order is fixed: 0 expanded, 1 hover, 2 collapsed, 3 indicator, and
			// LoadViewState reads the same indices. A child that was never created, or has nothing
			// to save, gets null, and the ShouldSerialize checks look at the fields first, so
			// saving never creates children.
			object[] objects = new object[4]
			{ 
				this.ShouldSerializeExpandedAppearance() ? ((IStateManager)this.ExpandedAppearance).SaveViewState() : null,
				this.ShouldSerializeHoverAppearance() ? ((IStateManager)this.HoverAppearance).SaveViewState() : null,
				this.ShouldSerializeCollapsedAppearance() ? ((IStateManager)this.CollapsedAppearance).SaveViewState() : null,
				this.ShouldSerializeExpansionIndicator() ? ((IStateManager)this.ExpansionIndicator).SaveViewState() : null
			};

			// First holds the header's own ViewState (Text, TextAlignment, Visible); Second holds
			// the child array.
			return new Pair( baseState, objects );			
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override void LoadViewState( object state )
		{			
			// Any other shape of state, including null, is ignored completely, so in that case not
			// even the base state is loaded.
			Pair pair = state as Pair;

			if ( null != pair )
			{
				base.LoadViewState( pair.First );
				object[] objects = pair.Second as object[];

				// Child states are applied only when the array has exactly four entries. Otherwise
				// they are dropped, but the base state already loaded stays.
				if ( null != objects && 4 == objects.Length )
				{
					// A non-null slot creates its child through the lazy getter before loading
					// into it; a null slot leaves that child absent.
					if ( null != objects[0] ) ((IStateManager)this.ExpandedAppearance).LoadViewState( objects[0] );
					if ( null != objects[1] ) ((IStateManager)this.HoverAppearance).LoadViewState( objects[1] );
					if ( null != objects[2] ) ((IStateManager)this.CollapsedAppearance).LoadViewState( objects[2] );
					if ( null != objects[3] ) ((IStateManager)this.ExpansionIndicator).LoadViewState( objects[3] );
				}
			}					
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override void TrackViewState()
		{
			// The base is tracked first. For example, if the header is tracked and HoverAppearance
			// is read afterwards, it is built with tracking already on.
			base.TrackViewState();

			if ( null != this.expandedAppearance ) ((IStateManager)this.ExpandedAppearance).TrackViewState();
			if ( null != this.hoverAppearance ) ((IStateManager)this.hoverAppearance).TrackViewState();
			if ( null != this.collapsedAppearance ) ((IStateManager)this.collapsedAppearance).TrackViewState();
			if ( null != this.buttonImage ) ((IStateManager)this.buttonImage).TrackViewState();
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public bool ShouldSerialize()
		{
			// True when any scalar key is stored or any child has data. For example, setting only
			// Text, even to an empty string, stores one key and gives Count 1, so this returns
			// true.
			return ViewState.Count > 0 || this.ShouldSerializeCollapsedAppearance() || this.ShouldSerializeExpandedAppearance() || this.ShouldSerializeHoverAppearance() || ShouldSerializeExpansionIndicator();
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override void Reset()
		{
			// The base ViewState is cleared first, then each child is reset. The last call also
			// notifies the designer, so a full reset always ends with a change notification when a
			// site exists.
			base.Reset();
			this.ResetCollapsedAppearance();
			this.ResetExpandedAppearance();
			this.ResetHoverAppearance();
			this.ResetExpansionIndicator();
        }

		public override string ToString()
		{
			// Returns an empty summary when nothing is set; otherwise it returns a localized
			// string looked up by key, which signals that the header holds data.
			if ( !this.ShouldSerialize() )
				return string.Empty;
			
			return Shared.SR.GetString( "LS_HasData" );
		}
		#endregion // Expansion Indicator
		#endregion
	}
	#endregion  //PanelHeader Class PanelHeader
}
