namespace Lorrania.BusinessObjects
{
    /// <summary>
    /// Marker for the signed-in user handed to LorraniaUserContext (User implements it).
    /// </summary>
    public interface IUser
    {
    }
}
