/*
 * Declares a user entity exposing a name, a full name, the current profile and a ChangePassword
 * flag. All four are get-only, so callers cannot set them through this interface.
 */
using ObviNix.Core.Entities.Base;
using ObviNix.Entities;

namespace ObviNix.Core.Entities.Interfaces
{
    public interface IUser : IEntityBase, IEntityGeneric
    {
        #region Properties

        string Name
        {
            get;
        }

        string FullName
        {
            get;
        }

        IProfile CurrentProfileAccesor
        {
            get;
        }

        bool ChangePassword
        {
            get;
        }

        #endregion //Properties
    }
}
