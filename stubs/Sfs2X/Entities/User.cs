// Stand-in for the SmartFox 2X client API's Sfs2X.Entities.User/SFSUser (not the real client): a user with id, name and variables.
using System.Collections.Generic;
using Sfs2X.Entities.Variables;

namespace Sfs2X.Entities
{
    public interface User
    {
        int Id { get; }
        string Name { get; }
        UserVariable GetVariable(string name);
    }

    public class SFSUser : User
    {
        private readonly Dictionary<string, UserVariable> mVariables = new Dictionary<string, UserVariable>();

        public SFSUser(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; private set; }

        public string Name { get; internal set; }

        // Returns null when the user has no variable of that name.
        public UserVariable GetVariable(string name)
        {
            UserVariable variable;
            return (name != null && mVariables.TryGetValue(name, out variable)) ? variable : null;
        }

        // A variable set to null is removed, as a variable update with a null value deletes it.
        internal void SetVariable(UserVariable variable)
        {
            if (variable.Value == null)
                mVariables.Remove(variable.Name);
            else
                mVariables[variable.Name] = variable;
        }

        public override string ToString()
        {
            return "[User: " + Name + ", Id: " + Id + "]";
        }
    }
}
