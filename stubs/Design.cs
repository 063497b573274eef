// Stand-in for the maker's design-time support types (namespace Infragistics.WebUI.Design), which
// are not to be had here. It holds only the members that the library calls, written from those calls.
using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Design
{
	/// <summary>The XML namespace of a control's IntelliSense schema.</summary>
	[AttributeUsage( AttributeTargets.Class )]
	public class IntellisenseTargetNamespaceAttribute : Attribute
	{
		private string targetNamespace;

		public IntellisenseTargetNamespaceAttribute( string targetNamespace )
		{
			this.targetNamespace = targetNamespace;
		}

		public string TargetNamespace
		{
			get { return this.targetNamespace; }
		}
	}

	/// <summary>The arguments that a client-side event handler receives.</summary>
	[AttributeUsage( AttributeTargets.Property )]
	public class ClientSideEventArgumentsAttribute : Attribute
	{
		private string arguments;

		public ClientSideEventArgumentsAttribute( string arguments )
		{
			this.arguments = arguments;
		}

		public string Arguments
		{
			get { return this.arguments; }
		}
	}

	/// <summary>A control whose client-side events the designer lists.</summary>
	public interface IGetClientSideEvents
	{
		string GetClientSideControlName();
		object GetClientSideEvents();
	}

	/// <summary>Gives the HTML that stands for a control on the design surface.</summary>
	public interface IProvideDesignTimeHtml
	{
		string GetDesignTimeHtml();
	}

	/// <summary>Design-time HTML of a non-visual control: a box of the given size and style naming the control, with an image.</summary>
	public class NonVisualDesignTimeRenderer : IProvideDesignTimeHtml
	{
		private string imageResource;
		private Control control;
		private Unit width;
		private Unit height;
		private CssStyleCollection style;

		public NonVisualDesignTimeRenderer( string imageResource, Control control, Unit width, Unit height, CssStyleCollection style )
		{
			this.imageResource = imageResource;
			this.control = control;
			this.width = width;
			this.height = height;
			this.style = style;
		}

		public string GetDesignTimeHtml()
		{
			StringWriter text = new StringWriter();
			HtmlTextWriter writer = new HtmlTextWriter( text );
			if ( this.style != null )
			{
				foreach ( string key in this.style.Keys )
					writer.AddStyleAttribute( key, this.style[ key ] );
			}
			writer.AddStyleAttribute( HtmlTextWriterStyle.Width, this.width.ToString() );
			writer.AddStyleAttribute( HtmlTextWriterStyle.Height, this.height.ToString() );
			writer.RenderBeginTag( HtmlTextWriterTag.Div );
			string image = this.ImageData();
			if ( image != null )
			{
				writer.AddAttribute( HtmlTextWriterAttribute.Src, image );
				writer.AddAttribute( HtmlTextWriterAttribute.Alt, string.Empty );
				writer.RenderBeginTag( HtmlTextWriterTag.Img );
				writer.RenderEndTag();
			}
			writer.WriteEncodedText( this.control.GetType().Name + " - " + this.control.ID );
			writer.RenderEndTag();
			return text.ToString();
		}

		/// <summary>The image resource of the control's assembly as a data URL, or null when the assembly lacks it.</summary>
		private string ImageData()
		{
			using ( Stream stream = this.control.GetType().Assembly.GetManifestResourceStream( this.imageResource ) )
			{
				if ( stream == null )
					return null;
				MemoryStream bytes = new MemoryStream();
				stream.CopyTo( bytes );
				return "data:image/jpeg;base64," + Convert.ToBase64String( bytes.ToArray() );
			}
		}
	}
}
