// Stand-in for the SKYPE4COMLib interop assembly, which no registry serves. The contact combo and
// list controls hand these types through their events and methods; nothing here calls a member of
// them, so each is an empty class that callers can make instances of.
namespace SKYPE4COMLib
{
    public class User
    {
    }

    public class UserCollection
    {
    }

    public class Call
    {
    }

    public class Chat
    {
    }

    public class Skype
    {
    }
}
