/*
 * Declares a public class that has no members, so it holds no state or behavior.
 */
namespace Ralvinix.Rs232
{
    public class Ipc3400
    {
    }
}
