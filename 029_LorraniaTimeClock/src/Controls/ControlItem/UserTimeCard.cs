/*
 * Pairs a User with a public IsValid flag that starts true, and exposes the user's full name as
 * Name.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.TimeClock.Controls.ControlItem
{
    public class UserTimeCard
    {
        public User User { get; set; }

        public bool IsValid = true;

        public UserTimeCard()
        { }

        public UserTimeCard(User user)
        {
            User = user;
        }

        public string Name
        {
            get
            {
                // Throws NullReferenceException if the parameterless constructor was used and User
                // was never set.
                return User.FullName;
            }
        }
    }
}
