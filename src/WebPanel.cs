/*
 * A collapsible server-side panel that renders inside a div with a header, keeps its settings in
 * view state, and carries the client's changes back through a hidden input. On postback,
 * LoadPostData parses the hidden field's XML, lets a parser update the control, and, if Expanded
 * flipped, raises ExpandedStateChanging before committing the flip. RaisePostDataChangedEvent then
 * raises ExpandedStateChanged. The header, panel style, auto-postback settings, client-side events
 * and control style are created lazily and saved in a fixed five-slot array. OnPreRender registers
 * the control for post data and prepares the renderer; Render then delegates markup to that
 * renderer and to an app-styling agent.
 */
namespace Infragistics.WebUI.Misc {
  [System.ComponentModel.Designer("Infragistics.WebUI.Misc.Design.PanelDesigner, Fensarix.WebUI.Misc.v10" +
      ".3.Design, Version=10.3.20103.1013, Culture=neutral, PublicKeyToken=7dd5c3163f2" +
      "cd0cb")]
  [System.ComponentModel.DefaultEvent("ExpandedStateChanging")]
  [System.Drawing.ToolboxBitmap(typeof(global::Infragistics.WebUI.Misc.WebPanel), "WebPanel.WebPanel.bmp")]
  [Infragistics.WebUI.Design.IntellisenseTargetNamespaceAttribute("http://schemas.infragistics.com/ASPNET/WebControls/WebMisc")]
  [System.ComponentModel.LicenseProviderAttribute(typeof(global::Infragistics.WebUI.Shared.UltraLicenseProvider))]
  [Infragistics.WebUI.Shared.UltraLicenseAttribute("WebPanel")]
  [System.ComponentModel.DefaultProperty("Text")]
  public class WebPanel : Infragistics.WebUI.WebControls.WebPanelBase, System.Web.UI.IPostBackEventHandler, System.Web.UI.IPostBackDataHandler, Infragistics.WebUI.Design.IGetClientSideEvents, Infragistics.WebUI.Shared.IProvideAppStyling, Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution, Infragistics.WebUI.Shared.IUltraLicensedComponent {
    internal const string JS_FilePath = "";

    internal const string JS_FileName = null;

    internal const string JS_RootPath = null;

    /// <summary>
    /// Manifest name of the panel's client script, stored as an embedded resource in the assembly.
    /// </summary>
    internal const string JS_ResourcePath = "Infragistics.WebUI.Misc.WebPanel.js.ig_webpanel.js";

    /// <summary>
    /// Default CSS class names for the panel element and for its header.
    /// </summary>
    internal const string DefaultClassName = "igpnlctl";

    internal const string DefaultClassName_Header = "igpnlhdr";

    /// <summary>
    /// Holds the result of LicenseManager.Validate from the constructor, exposed through
    /// IUltraLicensedComponent.License.
    /// </summary>
    private Infragistics.WebUI.Shared.UltraLicense license;

    /// <summary>
    /// Filled on first use by the Renderer property; Render reads this field directly after that
    /// property has populated it.
    /// </summary>
    private global::Infragistics.WebUI.Misc.MiscRenderBase renderer;

    /// <summary>
    /// Cached by CreateControlStyle, so the base ControlStyle and TrackViewState work on the same
    /// Style instance.
    /// </summary>
    private Infragistics.WebUI.Shared.Style controlStyle;

    private global::Infragistics.WebUI.Misc.PanelHeader header;

    private Infragistics.WebUI.Shared.Style panelStyle;

    private global::Infragistics.WebUI.Misc.WebPanelAutoPostBack autoPostBack;

    private global::Infragistics.WebUI.Misc.WebPanelClientSideEvents clientSideEvents;

    private Infragistics.WebUI.Shared.WebAgent agent;

    /// <summary>
    /// Cache of parsed style-set styles, read and written through IProvideAppStyling.ParsedStyles
    /// and set to null whenever StyleSetName or StyleSetPath changes.
    /// </summary>
    private Infragistics.WebUI.Shared.ParsedStyleCollection parsedStyles;

    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_WebPanel_E_ExpandedStateChanged")]
    public event global::Infragistics.WebUI.Misc.WebPanel.ExpandedStateChangedEventHandler ExpandedStateChanged;

    /// <summary>
    /// Raises ExpandedStateChanged with the current Expanded value. It is reached from
    /// RaisePostDataChangedEvent, after LoadPostData has already applied the new state, so handlers
    /// see the final value.
    /// </summary>
    protected virtual void OnExpandedStateChanged() {
      global::Infragistics.WebUI.Misc.WebPanel.ExpandedStateChangedEventArgs args = new global::Infragistics.WebUI.Misc.WebPanel.ExpandedStateChangedEventArgs(this.Expanded);
      if ((this.ExpandedStateChanged != null)) {
        this.ExpandedStateChanged(this, args);
      }
    }

    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_ExpandedStateChangedEventArgs_E_ExpandedStateChanging")]
    public event global::Infragistics.WebUI.Misc.WebPanel.ExpandedStateChangingEventHandler ExpandedStateChanging;

    /// <summary>
    /// Passes the value the panel is about to take, which is the opposite of the current Expanded,
    /// and returns whether a handler set Cancel. All handlers share one args object, so the last
    /// one to set Cancel decides; with no subscribers it returns false and the change proceeds.
    /// </summary>
    protected virtual bool OnExpandedStateChanging() {
      global::Infragistics.WebUI.Misc.WebPanel.ExpandedStateChangingEventArgs args = new global::Infragistics.WebUI.Misc.WebPanel.ExpandedStateChangingEventArgs(!(this.Expanded));
      if ((this.ExpandedStateChanging != null)) {
        this.ExpandedStateChanging(this, args);
      }
      return args.Cancel;
    }

    /// <summary>
    /// The outer element is a div. LicenseManager.Validate throws a LicenseException when no valid
    /// license can be granted, so construction fails in that case; otherwise the license is kept,
    /// or null if it is not an UltraLicense.
    /// </summary>
    public WebPanel()  :
        base(System.Web.UI.HtmlTextWriterTag.Div) {
      this.license = System.ComponentModel.LicenseManager.Validate(typeof(Infragistics.WebUI.Misc.WebPanel), this) as Infragistics.WebUI.Shared.UltraLicense;
    }

    Infragistics.WebUI.Shared.UltraLicense Infragistics.WebUI.Shared.IUltraLicensedComponent.License {
      get {
        return this.license;
      }
    }

    /// <summary>
    /// The agent handles app-styling setup for this control before the base initialization runs.
    /// </summary>
    protected override void OnInit(System.EventArgs e) {
      this.WebAgent.HandleAppStylingOnInit(this);
      base.OnInit(e);
    }

    [System.ComponentModel.NotifyParentProperty(true)]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    [Infragistics.WebUI.Shared.LocalizedCategoryAttribute("LC_Appearance")]
    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_ExpandedStateChangingEventArgs_P_Text")]
    public string Text {
      get {
        return this.Header.Text;
      }
      set {
        this.Header.Text = value;
        this.UpdateDesigner(System.ComponentModel.TypeDescriptor.GetProperties(this)["Header"], this.Header);
      }
    }

    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public bool ShouldSerializeText() {
      return false;
    }

    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void ResetText() {
      if ((this.header != null)) {
        this.Header.Text = string.Empty;
      }
    }

    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_ExpandedStateChangingEventArgs_P_PanelStyle")]
    [System.ComponentModel.NotifyParentProperty(true)]
    [System.Web.UI.PersistenceModeAttribute(System.Web.UI.PersistenceMode.InnerProperty)]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
    [Infragistics.WebUI.Shared.LocalizedCategoryAttribute("LC_Appearance")]
    public Infragistics.WebUI.Shared.Style PanelStyle {
      get {
        if ((this.panelStyle == null)) {
          this.panelStyle = new Infragistics.WebUI.Shared.Style(this.IsTrackingViewState);
        }
        return this.panelStyle;
      }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    public bool ShouldSerializePanelStyle() {
      if (((this.panelStyle != null) 
                && (this.panelStyle.IsEmpty() == false))) {
        return true;
      }
      return false;
    }

    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void ResetPanelStyle() {
      if ((this.panelStyle != null)) {
        this.PanelStyle.Reset();
      }
    }

    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_ExpandedStateChangingEventArgs_P_Header")]
    [System.ComponentModel.NotifyParentProperty(true)]
    [System.Web.UI.PersistenceModeAttribute(System.Web.UI.PersistenceMode.InnerProperty)]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
    [Infragistics.WebUI.Shared.LocalizedCategoryAttribute("LC_Appearance")]
    public PanelHeader Header {
      get {
        if ((this.header == null)) {
          this.header = new Infragistics.WebUI.Misc.PanelHeader(this, this.IsTrackingViewState);
        }
        return this.header;
      }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    public bool ShouldSerializeHeader() {
      if (((this.header != null) 
                && this.header.ShouldSerialize())) {
        return true;
      }
      return false;
    }

    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void ResetHeader() {
      this.Header.Reset();
    }

    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_ExpandedStateChangingEventArgs_P_AutoPostBack")]
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [System.ComponentModel.NotifyParentProperty(true)]
    [System.Web.UI.PersistenceModeAttribute(System.Web.UI.PersistenceMode.InnerProperty)]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
    [Infragistics.WebUI.Shared.LocalizedCategoryAttribute("LC_ClientSideEvents")]
    public global::Infragistics.WebUI.Misc.WebPanelAutoPostBack AutoPostBack {
      get {
        if ((this.autoPostBack == null)) {
          this.autoPostBack = new Infragistics.WebUI.Misc.WebPanelAutoPostBack(this.IsTrackingViewState);
        }
        return this.autoPostBack;
      }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    public bool ShouldSerializeAutoPostBack() {
      if (((this.autoPostBack != null) 
                && this.autoPostBack.ShouldSerialize())) {
        return true;
      }
      return false;
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    public void ResetAutoPostBack() {
      if ((this.autoPostBack != null)) {
        this.AutoPostBack.Reset();
      }
    }

    [System.ComponentModel.DefaultValue(true)]
    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_ExpandedStateChangingEventArgs_P_Expanded")]
    [System.ComponentModel.NotifyParentProperty(true)]
    [Infragistics.WebUI.Shared.LocalizedCategoryAttribute("LC_Behavior")]
    public bool Expanded {
      get {
        object stored = this.ViewState["Expanded"];
        if ((stored == null)) {
          return true;
        }
        else {
          return ((bool)(stored));
        }
      }
      set {
        this.ViewState["Expanded"] = value;
      }
    }

    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_ExpandedStateChangingEventArgs_P_ExpandEffect")]
    [Infragistics.WebUI.Shared.LocalizedCategoryAttribute("LC_Appearance")]
    [System.ComponentModel.DefaultValue(Infragistics.WebUI.Misc.ExpandEffect.Slide)]
    public Infragistics.WebUI.Misc.ExpandEffect ExpandEffect {
      get {
        object stored = this.ViewState["ExpandEffect"];
        if ((stored == null)) {
          return Infragistics.WebUI.Misc.ExpandEffect.Slide;
        }
        else {
          return ((Infragistics.WebUI.Misc.ExpandEffect)(stored));
        }
      }
      set {
        this.ViewState["ExpandEffect"] = value;
      }
    }

    [Infragistics.WebUI.Shared.LocalizedCategoryAttribute("LC_Appearance")]
    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_ExpandOnClick")]
    [System.ComponentModel.DefaultValue(false)]
    public bool ExpandOnClick {
      get {
        object stored = this.ViewState["ExpandOnClick"];
        if ((stored == null)) {
          return false;
        }
        else {
          return ((bool)(stored));
        }
      }
      set {
        this.ViewState["ExpandOnClick"] = value;
      }
    }

    /// <summary>
    /// Returns this library's Style type instead of the base web control style. It tracks changes
    /// if the view state bag already does, and caching it in controlStyle lets TrackViewState reach
    /// it.
    /// </summary>
    protected override System.Web.UI.WebControls.Style CreateControlStyle() {
      if ((this.controlStyle == null)) {
        this.controlStyle = new Infragistics.WebUI.Shared.Style(((System.Web.UI.IStateManager)(this.ViewState)).IsTrackingViewState);
      }
      return this.controlStyle;
    }

    [System.ComponentModel.DefaultValue("")]
    [Infragistics.WebUI.Shared.LocalizedCategoryAttribute("LC_Behavior")]
    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_ExpandedStateChangingEventArgs_P_JavaScriptFileName")]
    public string JavaScriptFileName {
      get {
        object stored = this.ViewState["js"];
        if ((stored == null)) {
          return "";
        }
        else {
          return ((string)(stored));
        }
      }
      set {
        this.ViewState["js"] = value;
      }
    }

    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_WebPanel_P_Section508Compliant")]
    [System.ComponentModel.DefaultValue(false)]
    [Infragistics.WebUI.Shared.LocalizedCategoryAttribute("LC_Behavior")]
    public bool Section508Compliant {
      get {
        object stored = this.ViewState["S508"];
        if ((stored == null)) {
          return false;
        }
        else {
          return ((bool)(stored));
        }
      }
      set {
        if ((value == true)) {
          this.ViewState["S508"] = true;
        }
        else {
          if ((this.ViewState["S508"] != null)) {
            this.ViewState.Remove("S508");
          }
        }
      }
    }

    /// <summary>
    /// Internal check for whether any server handler is subscribed to ExpandedStateChanging.
    /// </summary>
    internal bool HasExpandedStateChangingHandler {
      get {
        if ((this.ExpandedStateChanging != null)) {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Internal check for whether any server handler is subscribed to ExpandedStateChanged.
    /// </summary>
    internal bool HasExpandedStateChangedHandler {
      get {
        if ((this.ExpandedStateChanged != null)) {
          return true;
        }
        return false;
      }
    }

    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_ExpandedStateChangingEventArgs_P_ClientSideEvents")]
    [System.Web.UI.PersistenceModeAttribute(System.Web.UI.PersistenceMode.InnerProperty)]
    [Infragistics.WebUI.Shared.LocalizedCategoryAttribute("LC_ClientSideEvents")]
    [System.ComponentModel.NotifyParentProperty(true)]
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
    public global::Infragistics.WebUI.Misc.WebPanelClientSideEvents ClientSideEvents {
      get {
        if ((this.clientSideEvents == null)) {
          this.clientSideEvents = new Infragistics.WebUI.Misc.WebPanelClientSideEvents(this.IsTrackingViewState);
        }
        return this.clientSideEvents;
      }
    }

    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public bool ShouldSerializeClientSideEvents() {
      if (((this.clientSideEvents != null) 
                && this.clientSideEvents.ShouldSerialize())) {
        return true;
      }
      return false;
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    public void ResetClientSideEvents() {
      if ((this.clientSideEvents != null)) {
        this.ClientSideEvents.Reset();
      }
    }

    /// <summary>
    /// Returns a Pair of the base state and a five-slot array ordered header, panel style,
    /// auto-postback, client-side events, control style. LoadViewState depends on both this order
    /// and this length. A slot holds null when its ShouldSerialize check fails, so unchanged
    /// children add nothing.
    /// </summary>
    protected override object SaveViewState() {
      object baseState = base.SaveViewState();
      object[] parts = new object[5];
      parts[0] = (this.ShouldSerializeHeader() ? ((System.Web.UI.IStateManager)(this.Header)).SaveViewState() : null);
      parts[1] = (this.ShouldSerializePanelStyle() ? ((System.Web.UI.IStateManager)(this.PanelStyle)).SaveViewState() : null);
      parts[2] = (this.ShouldSerializeAutoPostBack() ? ((System.Web.UI.IStateManager)(this.AutoPostBack)).SaveViewState() : null);
      parts[3] = (this.ShouldSerializeClientSideEvents() ? ((System.Web.UI.IStateManager)(this.ClientSideEvents)).SaveViewState() : null);
      parts[4] = (this.ControlStyle != null ? ((System.Web.UI.IStateManager)(this.ControlStyle)).SaveViewState() : null);
      return new System.Web.UI.Pair(baseState, parts);
    }

    /// <summary>
    /// Accepts only the Pair shape written by SaveViewState and ignores anything else. If the
    /// second item is not a five-element array, only the base state is loaded. Each child is
    /// reached through its property, so loading creates any child that does not exist yet, even
    /// when its slot is null.
    /// </summary>
    protected override void LoadViewState(object state) {
      System.Web.UI.Pair pair = state as System.Web.UI.Pair;
      if ((pair != null)) {
        base.LoadViewState(pair.First);
        object[] parts = pair.Second as object[];
        if (((parts != null) 
                    && (parts.Length == 5))) {
          ((System.Web.UI.IStateManager)(this.Header)).LoadViewState(parts[0]);
          ((System.Web.UI.IStateManager)(this.PanelStyle)).LoadViewState(parts[1]);
          ((System.Web.UI.IStateManager)(this.AutoPostBack)).LoadViewState(parts[2]);
          ((System.Web.UI.IStateManager)(this.ClientSideEvents)).LoadViewState(parts[3]);
          ((System.Web.UI.IStateManager)(this.ControlStyle)).LoadViewState(parts[4]);
        }
      }
    }

    /// <summary>
    /// Starts tracking only on children that already exist; children created later get
    /// IsTrackingViewState through their constructors instead.
    /// </summary>
    protected override void TrackViewState() {
      base.TrackViewState();
      if ((controlStyle != null)) {
        ((System.Web.UI.IStateManager)(controlStyle)).TrackViewState();
      }
      if ((header != null)) {
        ((System.Web.UI.IStateManager)(header)).TrackViewState();
      }
      if ((panelStyle != null)) {
        ((System.Web.UI.IStateManager)(panelStyle)).TrackViewState();
      }
      if ((autoPostBack != null)) {
        ((System.Web.UI.IStateManager)(autoPostBack)).TrackViewState();
      }
      if ((clientSideEvents != null)) {
        ((System.Web.UI.IStateManager)(clientSideEvents)).TrackViewState();
      }
    }

    /// <summary>
    /// The renderer is always RenderUpLevelPanel, and its design-mode flag is fixed when it is
    /// first created.
    /// </summary>
    private global::Infragistics.WebUI.Misc.MiscRenderBase Renderer {
      get {
        if ((this.renderer == null)) {
          this.renderer = new Infragistics.WebUI.Misc.RenderUpLevelPanel(this, this.IsDesignMode);
        }
        return this.renderer;
      }
    }

    /// <summary>
    /// Outside design mode, this first writes the hidden input named UniqueID plus "_hidden" that
    /// LoadPostData reads on the next postback. The header and panel CSS classes are captured here
    /// and written back at the end, because app styling can change them until Render finishes (see
    /// the note in OnPreRender); without the restore, those changed classes would remain on the
    /// objects afterward.
    /// </summary>
    protected override void Render(System.Web.UI.HtmlTextWriter writer) {
      if (!this.IsDesignMode) {
        writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Type, "hidden");
        writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Id, (this.UniqueID + "_hidden"));
        writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Name, (this.UniqueID + "_hidden"));
        writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Input);
        writer.RenderEndTag();
      }
      string expandedClass = this.Header.ExpandedAppearance.Style.CssClass;
      string collapsedClass = this.Header.CollapsedAppearance.Style.CssClass;
      string hoverClass = this.Header.HoverAppearance.Style.CssClass;
      string panelClass = this.PanelStyle.CssClass;
      // HandleInitRender may hand back a different writer, and every later step writes to the one
      // it returns.
      writer = this.WebAgent.HandleInitRender(writer);
      this.WebAgent.HandleAppStylingRender(writer);
      this.Renderer.VisitObjects(writer);
      if (!this.IsDesignMode) {
        // Reads the field, which the Renderer property call just above has already filled.
        writer.Write(this.renderer.RegisterAllCssClasses());
      }
      this.WebAgent.HandlePostRender();
      this.Header.ExpandedAppearance.Style.CssClass = expandedClass;
      this.Header.CollapsedAppearance.Style.CssClass = collapsedClass;
      this.Header.HoverAppearance.Style.CssClass = hoverClass;
      this.PanelStyle.CssClass = panelClass;
    }

    /// <summary>
    /// Opens the named tag with the control's own attributes from AddAttributesToRender, plus zero
    /// cellspacing and cellpadding.
    /// </summary>
    internal virtual void RenderBeginTag(System.Web.UI.HtmlTextWriter writer, string tagname) {
      this.AddAttributesToRender(writer);
      writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Cellspacing, "0");
      writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Cellpadding, "0");
      writer.RenderBeginTag(tagname);
    }

    /// <summary>
    /// At run time, RegisterRequiresPostBack makes the page call LoadPostData on postback even when
    /// no field named after the control is posted. GetPostBackEventReference makes the page emit
    /// its postback script. The renderer then prepares style defaults and registers its script, all
    /// before base.OnPreRender.
    /// </summary>
    protected override void OnPreRender(System.EventArgs e) {
      if (((this.Site == null) 
                  || (this.Site.DesignMode == false))) {
        if ((this.Page != null)) {
          this.Page.RegisterRequiresPostBack(this);
          this.Page.RegisterRequiresRaiseEvent(this);
          this.Page.GetPostBackEventReference(this);
        }
        this.Renderer.PrepareStyleDefaults();
        this.Renderer.RegisterGeneralJavaScript();
      }
      // PanelHeader applies CSS classes to the control in effect until end of Render() method.
      // We need to allow this to happen all the time (runtime and designtime).
      WebAgent.HandleAppStylingPreRender();
      base.OnPreRender(e);
    }

    /// <summary>
    /// Lets code elsewhere in the assembly render the panel's contents through the protected
    /// RenderContents.
    /// </summary>
    internal void RenderContentsInternal(System.Web.UI.HtmlTextWriter writer) {
      this.RenderContents(writer);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    public bool ShouldSerializeBrowserTarget() {
      if ((this.BrowserTarget == Infragistics.WebUI.WebControls.BrowserTarget.Automatic)) {
        return false;
      }
      return true;
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    public void ResetBrowserTarget() {
      this.BrowserTarget = Infragistics.WebUI.WebControls.BrowserTarget.Automatic;
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    public override Infragistics.WebUI.WebControls.BrowserTarget BrowserTarget {
      get {
        return base.BrowserTarget;
      }
      set {
        base.BrowserTarget = value;
      }
    }

    /// <summary>
    /// Acts only when the component is sited, as at design time. It tells the component change
    /// service that the given member changed, passing null as the old value.
    /// </summary>
    private void UpdateDesigner(System.ComponentModel.MemberDescriptor prop, object val) {
      if ((this.Site != null)) {
        System.ComponentModel.Design.IComponentChangeService changeService = this.Site.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
        if ((changeService != null)) {
          changeService.OnComponentChanged(this, prop, null, val);
        }
      }
    }

    [Infragistics.WebUI.Shared.LocalizedCategoryAttribute("LC_DirectoriesAndFiles")]
    [System.ComponentModel.DefaultValue("")]
    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_WebControlBase_ImageDirectory")]
    public override string ImageDirectory {
      get {
        object stored = this.ViewState["ImageDirectory"];
        if ((stored is string)) {
          return ((string)(stored));
        }
        else {
          return string.Empty;
        }
      }
      set {
        if ((value == null)) {
          value = string.Empty;
        }
        else {
          value = value.Trim();
        }
        if ((value.Length == 0)) {
          this.ViewState.Remove("ImageDirectory");
        }
        else {
          value = value.Replace('\\', '/');
          if ((value.EndsWith("/") == false)) {
            value = (value + "/");
          }
          this.ViewState["ImageDirectory"] = value;
        }
      }
    }

    string Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution.ImageDirectory {
      get {
        return this.ImageDirectory;
      }
    }

    /// <summary>
    /// When app styling is enabled, the agent's directory wins. Otherwise an empty ImageDirectory
    /// falls back to "/ig_common/images/" before ClientScript.ResolveImageDirectory resolves it
    /// against this control.
    /// </summary>
    string Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution.ImageDirectoryResolved {
      get {
        if (WebAgent.EnableAppStylingResolved) {
          return WebAgent.ImageDirectoryResolved();
        }
        string directory = this.ImageDirectory;
        if (((directory == null) 
                    || (directory.Length == 0))) {
          directory = "/ig_common/images/";
        }
        return Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(directory, this);
      }
    }

    /// <summary>
    /// Null or empty urls come back unchanged. Urls starting with "~" or ".", and any url when the
    /// resolved directory is empty, go to ClientScript.ResolveUrl. Otherwise an embedded image
    /// match wins, and failing that the url is joined to the directory.
    /// </summary>
    string Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution.ResolveImageUrl(string url) {
      if (WebAgent.EnableAppStylingResolved) {
        return WebAgent.ResolveImageUrl(url);
      }
      if (((url == null) 
                  || (url.Length == 0))) {
        return url;
      }
      // Resolve must handle: RelativeOrAbsoluteImageFileName,	RelativeOrAbsoluteVirtualImageFileName,	ImageDirectoryAndImage,	OnlyImageFile and RelativeImageFileName
      string image = url;
      string directory = ((Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution)(this)).ImageDirectoryResolved;
      char first = image[0];
      if (((directory != null) 
                  && ((directory.Length > 0) 
                  && ((first != '~') 
                  && (first != '.'))))) {
        // A non-null result from GetEmbeddedImage is returned as is, ahead of any directory
        // joining.
        image = this.GetEmbeddedImage(url);
        if ((image != null)) {
          return image;
        }
        // must be [ImageDirectory][OnlyImageFile], where image directory is specified but image is not
        directory = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(directory, this);
        // Example: the url "\icons\a.gif" becomes "/icons/a.gif" and then "icons/a.gif", so a
        // resolved directory "/img/" gives "/img/icons/a.gif".
        image = url.Replace("\\", "/");
        if ((image[0] == '/')) {
          image = image.Substring(1);
        }
        return (directory + image);
      }
      else {
        return Infragistics.WebUI.Shared.Util.ClientScript.ResolveUrl(url, this);
      }
    }

    /// <summary>
    /// Created on first access and bound to this control and the WebPanel style info, so the getter
    /// never returns null.
    /// </summary>
    protected internal Infragistics.WebUI.Shared.WebAgent WebAgent {
      get {
        if ((this.agent == null)) {
          this.agent = new Infragistics.WebUI.Shared.WebAgent(this, Infragistics.WebUI.Shared.AppStyling.StyleInfoNames.WebPanel);
        }
        return this.agent;
      }
    }

    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_StyleSetName")]
    [System.ComponentModel.Editor("Infragistics.WebUI.Design.StyleSetNameEditor, Fensarix.WebUI.Design.v10.3," +
        " Version=10.3.20103.1013, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
    [Infragistics.WebUI.Shared.LocalizedCategoryAttribute("LC_AppStyling")]
    public string StyleSetName {
      get {
        object stored = this.ViewState["StyleName"];
        if ((stored is string)) {
          return ((string)(stored));
        }
        else {
          return string.Empty;
        }
      }
      set {
        if ((StyleSetName == value)) {
          return;
        }
        // clear cache
        parsedStyles = null;
        this.ViewState["StyleName"] = value;
        if (WebAgent.IsDesignMode) {
          agent.HandleDesignRefresh(agent.AppStylingManager.EnableAppStyling, agent.AppStylingManager.StyleSetName, agent.AppStylingManager.StyleSetPath);
        }
      }
    }

    /// <summary>
    /// The getter reads the CSS file name from the agent's style info; the setter ignores its
    /// value.
    /// </summary>
    string Infragistics.WebUI.Shared.IProvideAppStyling.StyleSheetFileName {
      get {
        return WebAgent.StyleInfo.CssFileName;
      }
      set {
      }
    }

    /// <summary>
    /// Gives app-styling code access to the cache that StyleSetName and StyleSetPath clear when
    /// they change.
    /// </summary>
    Infragistics.WebUI.Shared.ParsedStyleCollection Infragistics.WebUI.Shared.IProvideAppStyling.ParsedStyles {
      get {
        return parsedStyles;
      }
      set {
        parsedStyles = value;
      }
    }

    [Infragistics.WebUI.Shared.LocalizedCategoryAttribute("LC_AppStyling")]
    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_EnableAppStyling")]
    [System.ComponentModel.DefaultValue(typeof(Infragistics.WebUI.Shared.DefaultableBoolean), "NotSet")]
    public Infragistics.WebUI.Shared.DefaultableBoolean EnableAppStyling {
      get {
        object stored = this.ViewState["EnableAppStyling"];
        if ((stored != null)) {
          return ((Infragistics.WebUI.Shared.DefaultableBoolean)(stored));
        }
        else {
          return Infragistics.WebUI.Shared.DefaultableBoolean.NotSet;
        }
      }
      set {
        this.ViewState["EnableAppStyling"] = value;
      }
    }

    [System.ComponentModel.DefaultValue("")]
    [Infragistics.WebUI.Shared.LocalizedCategoryAttribute("LC_AppStyling")]
    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_StyleSetPath")]
    public string StyleSetPath {
      get {
        object stored = this.ViewState["StyleSetPath"];
        if ((stored is string)) {
          return ((string)(stored));
        }
        else {
          return string.Empty;
        }
      }
      set {
        if ((StyleSetPath == value)) {
          return;
        }
        // clear cache
        parsedStyles = null;
        this.ViewState["StyleSetPath"] = value;
      }
    }

    /// <summary>
    /// The getter reads the CSS prefix from the agent's style info; the setter ignores its value.
    /// </summary>
    string Infragistics.WebUI.Shared.IProvideAppStyling.StylePrefix {
      get {
        return WebAgent.StyleInfo.CssPrefix;
      }
      set {
      }
    }

    /// <summary>
    /// Forwards the refresh to the agent held in the field.
    /// </summary>
    void Infragistics.WebUI.Shared.IProvideAppStyling.DesignRefresh(bool enableAppStyling, string styleSetName, string styleSetPath) {
      agent.HandleDesignRefresh(enableAppStyling, styleSetName, styleSetPath);
    }

    /// <summary>
    /// Delegates to the agent's own image resolution, which bypasses the ImageDirectory logic in
    /// the other ResolveImageUrl.
    /// </summary>
    string Infragistics.WebUI.Shared.IProvideAppStyling.ResolveImageUrl(string url) {
      if ((WebAgent != null)) {
        return WebAgent.ResolveImageUrl(url);
      }
      return url;
    }

    void Infragistics.WebUI.Shared.IProvideAppStyling.InitializeStyles() {
      WebAgent.HandleAppStylingInitializeStyles();
    }

    string Infragistics.WebUI.Shared.IProvideAppStyling.StyleSetPathResolved {
      get {
        return WebAgent.StyleSetPathResolved;
      }
    }

    /// <summary>
    /// Returns the control's ID rather than its ClientID.
    /// </summary>
    string Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideControlName() {
      return this.ID;
    }

    object Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideEvents() {
      return this.ClientSideEvents;
    }

    /// <summary>
    /// Does nothing here; expand and collapse changes arrive through LoadPostData instead.
    /// </summary>
    void System.Web.UI.IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
    }

    /// <summary>
    /// Reads the hidden field that Render writes, URL-decodes and trims it, and loads it as XML
    /// with no XmlResolver, so external references are not resolved. Malformed XML makes LoadXml
    /// throw. The loop walks the top-level nodes to the first one named WebPanel, and
    /// ClientStateXmlParser applies it to this control, which may change Expanded and other
    /// properties.
    /// </summary>
    bool System.Web.UI.IPostBackDataHandler.LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection values) {
      bool wasExpanded = this.Expanded;
      string clientState = values[(this.UniqueID + "_hidden")];
      if (((clientState != null) 
                  && (clientState.Length > 0))) {
        System.Xml.XmlDocument document = new System.Xml.XmlDocument();
        document.XmlResolver = null;
        System.Xml.XmlNode node = null;
        document.LoadXml(System.Web.HttpUtility.UrlDecode(clientState).Trim());
        if (document.HasChildNodes) {
          node = document.FirstChild;
        }
        while (((node != null) 
                    && (node.Name != "WebPanel"))) {
          node = node.NextSibling;
        }
        // process
        if (((node != null) 
                    && (node.Name == "WebPanel"))) {
          Infragistics.WebUI.Misc.Util.ClientStateXmlParser.ProcessXmlData(this, node, this);
        }
      }
      // Only Expanded is rolled back; other values the parser set are kept. Example: the panel was
      // expanded and the client collapsed it. Expanded is reset to true and the event receives
      // false. If no handler cancels, Expanded becomes false and true is returned, so the page
      // later calls RaisePostDataChangedEvent. If a handler cancels, Expanded stays true and false
      // is returned, so no changed event fires.
      if ((this.Expanded != wasExpanded)) {
        this.Expanded = wasExpanded;
        bool cancel = this.OnExpandedStateChanging();
        if ((cancel == false)) {
          this.Expanded = (this.Expanded == false);
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// The page calls this only when LoadPostData returned true, so ExpandedStateChanged fires only
    /// for changes nobody cancelled.
    /// </summary>
    void System.Web.UI.IPostBackDataHandler.RaisePostDataChangedEvent() {
      this.OnExpandedStateChanged();
    }

    /// <summary>
    /// Names the embedded XML resource that is returned to the base class as the preset mask.
    /// </summary>
    protected override string PresetMaskResourcePath {
      get {
        return "Infragistics.WebUI.Misc.WebPanel.WebPanelPresetMask.xml";
      }
    }

    /// <summary>
    /// Event data for ExpandedStateChanged, built from the Expanded value after the change has been
    /// applied.
    /// </summary>
    public class ExpandedStateChangedEventArgs {
      private bool expand;

      public ExpandedStateChangedEventArgs(bool expand) {
        this.expand = expand;
      }
    }

    /// <summary>
    /// Event data for ExpandedStateChanging: the proposed state plus a Cancel flag, which
    /// OnExpandedStateChanging reads back after every handler has run.
    /// </summary>
    public class ExpandedStateChangingEventArgs {
      private bool cancel;

      private bool expand;

      public ExpandedStateChangingEventArgs(bool expand) {
        this.expand = expand;
      }

      public bool Cancel {
        get {
          return this.cancel;
        }
        set {
          this.cancel = value;
        }
      }
    }

    /// <summary>
    /// Signature for ExpandedStateChanged handlers.
    /// </summary>
    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_WebPanel_M_void")]
    public delegate void ExpandedStateChangedEventHandler(object sender, ExpandedStateChangedEventArgs e);

    /// <summary>
    /// Signature for ExpandedStateChanging handlers; setting e.Cancel keeps the previous state.
    /// </summary>
    [Infragistics.WebUI.Shared.LocalizedDescriptionAttribute("LD_ExpandedStateChangedEventArgs_M_void")]
    public delegate void ExpandedStateChangingEventHandler(object sender, ExpandedStateChangingEventArgs e);
  }
}
