/*
 * Names the eighteen menu button actions; each matches, by name, one has-flag in
 * SOLNOTECMenuButton, such as up with hasUp.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECMenuButtonAction
    {
        back,
        clear,
        down,
        exit,
        home,
        info,
        left,
        menu,
        options,
        pageDown,
        pageUp,
        popupMenu,
        right,
        search,
        select,
        settings,
        topMenu,
        up
    }
}
