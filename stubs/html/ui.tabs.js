/* Stand-in for ui.tabs.js, the tabs of the jQuery UI of jQuery 1.2.6's era (not served by a
   registry). $(ul).tabs() on a ul of li a href="#panel" links shows the first panel, shows a
   panel when its tab is clicked and hides the others, and marks the ul ui-tabs-nav, the chosen
   li ui-tabs-selected and the panels ui-tabs-panel. */
(function ($) {
    $.fn.tabs = function () {
        return this.each(function () {
            var nav = $(this).addClass('ui-tabs-nav');
            var items = nav.children('li');
            var panels = $($.map(items.find('a').get(), function (a) {
                return $(a.getAttribute('href')).get(0);
            })).addClass('ui-tabs-panel');
            function select(index) {
                items.removeClass('ui-tabs-selected').eq(index).addClass('ui-tabs-selected');
                panels.hide().eq(index).show();
            }
            items.find('a').each(function (index) {
                $(this).click(function () { select(index); return false; });
            });
            select(0);
        });
    };
})(jQuery);
