using System;

namespace Infragistics.WebUI.Misc
{
	using System.Web.UI;

	using Infragistics.WebUI.Misc.RenderUtils;

	/// <summary>
	/// Base of the renderers of <see cref="WebGroupBox"/>.
	/// </summary>
	public abstract class GroupBoxRenderBase : MiscRenderBase
	{
		protected GroupBoxRenderBase( WebGroupBox owner, bool isDesignMode ) : base( owner, isDesignMode )
		{
		}

		/// <summary>
		/// The group box being rendered.
		/// </summary>
		protected WebGroupBox OwnerGroupBox
		{
			get { return (WebGroupBox)this.owner; }
		}

		/// <summary>
		/// Maps the "ctl" region to the group box's own style.
		/// </summary>
		public override void CreateCssRegionMappings()
		{
			this.Classes.Clear();
			this.Classes.Add( "ctl", new CssStyleClass( this.owner.ControlStyle ) );
			base.CreateCssRegionMappings();
		}

		/// <summary>
		/// Opens the group box's tag with the resolved "ctl" class on it.
		/// </summary>
		protected void RenderBeginTag( HtmlTextWriter writer, string tagname )
		{
			writer.AddAttribute( HtmlTextWriterAttribute.Class, this.GetResolvedClassNameString( "ctl" ) );
			this.OwnerGroupBox.RenderBeginTag( writer, tagname );
		}
	}
}
