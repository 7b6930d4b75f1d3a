/*
 * Defines an int-backed enumeration whose two members implicitly take values zero and one.
 */
namespace quameVik.Update
{
    public enum PostType : int
    {
        application__x_apple_plist,
        application__x_www_form_urlencoded
    }
}
