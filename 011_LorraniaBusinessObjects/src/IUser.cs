namespace Lorrania.BusinessObjects
{
    /// <summary>
    /// The signed-in user handed to LorraniaUserContext; the kiosk hands it a User.
    /// </summary>
    public interface IUser
    {
    }

    public partial class User : IUser
    {
    }
}
