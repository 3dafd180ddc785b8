// Stand-in for the SmartFox 2X client API's Sfs2X.Entities.Room/SFSRoom (not the real client): a room with id, name and its users.
using System.Collections.Generic;

namespace Sfs2X.Entities
{
    public interface Room
    {
        int Id { get; }
        string Name { get; }
        List<User> UserList { get; }
    }

    public class SFSRoom : Room
    {
        private readonly List<User> mUsers = new List<User>();

        public SFSRoom(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; private set; }

        public string Name { get; internal set; }

        // A copy, so listeners may iterate it while the client updates the room.
        public List<User> UserList
        {
            get { return new List<User>(mUsers); }
        }

        internal void AddUser(User user)
        {
            if (user != null && !mUsers.Contains(user))
                mUsers.Add(user);
        }

        internal void RemoveUser(User user)
        {
            mUsers.Remove(user);
        }

        internal void ClearUsers()
        {
            mUsers.Clear();
        }

        public override string ToString()
        {
            return "[Room: " + Name + ", Id: " + Id + "]";
        }
    }
}
