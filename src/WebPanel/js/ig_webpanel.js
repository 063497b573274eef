// Client script of WebPanel: a click on the header expands or collapses the panel's content.
// The renderer calls igpnl_init for each panel after its table.

// Wires the header of the panel clientId; uniqueId names its hidden field and its postbacks.
function igpnl_init(clientId, uniqueId, settings) {
	var header = document.getElementById(clientId + "_hdr");
	if (!header)
		return;
	var panel = {
		clientId: clientId,
		uniqueId: uniqueId,
		settings: settings,
		expanded: settings.expanded,
		header: header,
		content: document.getElementById(clientId + "_content"),
		image: document.getElementById(clientId + "_img")
	};
	header.onclick = function () { igpnl_toggle(panel); };
	header.onmouseover = function () {
		if (settings.hovClass)
			header.className = igpnl_headerClass(panel) + " " + settings.hovClass;
	};
	header.onmouseout = function () { header.className = igpnl_headerClass(panel); };
	return panel;
}

function igpnl_headerClass(panel) {
	return panel.expanded ? panel.settings.hdrClass : panel.settings.colClass;
}

// Calls the ClientSideEvents handler named name, if the page has one.
function igpnl_fire(name, panel, event) {
	var handler = name ? window[name] : null;
	if (typeof handler == "function")
		handler(panel.clientId, event);
}

// Flips the panel's state unless the Changing handler cancels, stores it in the hidden
// field, calls the Changed handler and posts back when AutoPostBack asks for it.
function igpnl_toggle(panel) {
	var settings = panel.settings;
	var event = { cancel: false, expanded: !panel.expanded };
	igpnl_fire(settings.changing, panel, event);
	if (event.cancel)
		return false;
	panel.expanded = !panel.expanded;
	if (panel.content)
		panel.content.style.display = panel.expanded ? "" : "none";
	panel.header.className = igpnl_headerClass(panel);
	if (panel.image)
		panel.image.src = panel.expanded ? settings.expImg : settings.colImg;
	var field = document.getElementById(panel.uniqueId + "_hidden");
	if (field)
		field.value = encodeURIComponent('<WebPanel Expanded="' + panel.expanded + '"/>');
	igpnl_fire(settings.changed, panel, { expanded: panel.expanded });
	if (settings.postBack && typeof __doPostBack == "function")
		__doPostBack(panel.uniqueId, "");
	return true;
}
