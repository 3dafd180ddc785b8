// Stand-in for the SmartFox 2X client API's user variables (not the real client): a named value attached to a user.
namespace Sfs2X.Entities.Variables
{
    public interface UserVariable
    {
        string Name { get; }
        object Value { get; }
        string GetStringValue();
    }

    public class SFSUserVariable : UserVariable
    {
        public SFSUserVariable(string name, object val)
        {
            Name = name;
            Value = val;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }

        public string GetStringValue()
        {
            return Value as string;
        }

        public override string ToString()
        {
            return "[UserVariable " + Name + "=" + Value + "]";
        }
    }
}
