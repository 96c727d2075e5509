// Message layer the kiosk calls through ExecScript (pop.success/error/bar/loading, HideModal.init).
var pop = (function () {
    function show(text) { document.getElementById('msg').textContent = text; }
    return {
        success: function (m, t) { show(m); },
        error: function (m, t, autoClose, callEvent) { show(m); if (callEvent) { eval(callEvent); } },
        bar: function (m) { show(m); },
        loading: function (m) { show(m); }
    };
})();
var HideModal = { init: function () { document.getElementById('msg').textContent = ''; } };
