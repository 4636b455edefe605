/*
 * Three modes with explicit values 0 to 2, so default(NotificationMode) is Register.
 */
namespace MiraLor.TagManager
{
    public enum NotificationMode
    {
        Register = 0,
        Subscribe = 1,
        WebPush = 2,
    }
}
