using System.Web.UI;

// the panel's client script, served through WebResource.axd
[assembly: WebResource( "Infragistics.WebUI.Misc.WebPanel.js.ig_webpanel.js", "application/x-javascript" )]
