using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;

namespace Fensarix.WebUI.Misc.Tests
{
	// Runs pages through the ASP.NET runtime in an application domain of their own, as the web
	// server does: a site folder with the example's files and the built assemblies in its bin/.
	public class PageHost : MarshalByRefObject
	{
		private static PageHost shared;
		private static readonly object sharedLock = new object();
		// one request at a time: Mono's web configuration deadlocks when the first requests run together
		private static readonly object requestLock = new object();

		public static PageHost Shared
		{
			get
			{
				lock ( sharedLock )
				{
					if ( shared == null )
						shared = Create();
					return shared;
				}
			}
		}

		private static PageHost Create()
		{
			string site = Path.Combine( Path.GetTempPath(), "fensarix-site-" + Guid.NewGuid().ToString( "N" ) );
			string bin = Path.Combine( site, "bin" );
			Directory.CreateDirectory( bin );
			string here = AppDomain.CurrentDomain.BaseDirectory;
			foreach ( string dll in Directory.GetFiles( here, "*.dll" ) )
				File.Copy( dll, Path.Combine( bin, Path.GetFileName( dll ) ) );
			string example = Path.Combine( here, "..", "..", "..", "..", "example" );
			foreach ( string file in Directory.GetFiles( example ) )
				File.Copy( file, Path.Combine( site, Path.GetFileName( file ) ) );
			return (PageHost)ApplicationHost.CreateApplicationHost( typeof( PageHost ), "/", site );
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}

		// Requests a file of the site, as a browser with that user agent does.
		public string Request( string path, string userAgent )
		{
			StringWriter output = new StringWriter();
			lock ( requestLock )
				HttpRuntime.ProcessRequest( new WorkerRequest( path, "", userAgent, null, output ) );
			return output.ToString();
		}

		// Runs a page of the test type through one request; form is the posted body, or null for a GET.
		public string Run( Type pageType, string query, string userAgent = null, string form = null )
		{
			StringWriter output = new StringWriter();
			HttpContext context = new HttpContext( new WorkerRequest( "Default.aspx", query, userAgent, form, output ) );
			Monitor.Enter( requestLock );
			HttpContext.Current = context;
			try
			{
				IHttpHandler page = (IHttpHandler)Activator.CreateInstance( pageType );
				page.ProcessRequest( context );
				context.Response.Flush();
			}
			catch ( Exception e )
			{
				// the runtime's exceptions do not cross to the test's domain
				throw new InvalidOperationException( e.ToString() );
			}
			finally
			{
				HttpContext.Current = null;
				Monitor.Exit( requestLock );
			}
			return output.ToString();
		}

		// A licensed control made behind its licence check: its base constructor runs, its own does not.
		public static T Unlicensed<T>( Type baseType, params object[] args ) where T : Control
		{
			T control = (T)FormatterServices.GetUninitializedObject( typeof( T ) );
			ConstructorInfo ctor = baseType.GetConstructor( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.GetTypeArray( args ), null );
			ctor.Invoke( control, args );
			return control;
		}

		// The form a browser posts back from the page: its hidden fields, then the given ones.
		public static string PostBack( string html, string fields )
		{
			StringBuilder form = new StringBuilder();
			foreach ( Match m in Regex.Matches( html, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"" ) )
				form.Append( m.Groups[ 1 ].Value ).Append( '=' ).Append( HttpUtility.UrlEncode( HttpUtility.HtmlDecode( m.Groups[ 2 ].Value ) ) ).Append( '&' );
			return form.Append( fields ).ToString();
		}

		private class WorkerRequest : SimpleWorkerRequest
		{
			private string userAgent;
			private byte[] body;

			public WorkerRequest( string page, string query, string userAgent, string form, TextWriter output ) : base( page, query, output )
			{
				this.userAgent = userAgent;
				this.body = form == null ? null : Encoding.UTF8.GetBytes( form );
			}

			public override string GetHttpVerbName()
			{
				return this.body == null ? "GET" : "POST";
			}

			public override string GetKnownRequestHeader( int index )
			{
				if ( index == HeaderUserAgent )
					return this.userAgent;
				if ( this.body != null && index == HeaderContentType )
					return "application/x-www-form-urlencoded";
				if ( this.body != null && index == HeaderContentLength )
					return this.body.Length.ToString();
				return base.GetKnownRequestHeader( index );
			}

			public override byte[] GetPreloadedEntityBody()
			{
				return this.body;
			}

			public override bool IsEntireEntityBodyIsPreloaded()
			{
				return true;
			}
		}
	}
}
