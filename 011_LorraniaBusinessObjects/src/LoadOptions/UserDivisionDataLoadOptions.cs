/*
 * Holds two flags, false until set, that choose whether User and Division records load with a
 * UserDivision.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class UserDivisionDataLoadOptions : BaseDataLoadOptions<UserDivision>
    {
        public bool UserLoadWithUserDivision { get; set; }
        public bool DivisionLoadWithUserDivision { get; set; }
    }
}
