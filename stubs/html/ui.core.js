/* Stand-in for ui.core.js, the core of the jQuery UI of jQuery 1.2.6's era (not served by a
   registry): it only opens the $.ui namespace that ui.tabs.js joins. */
(function ($) {
    $.ui = $.ui || {};
})(jQuery);
