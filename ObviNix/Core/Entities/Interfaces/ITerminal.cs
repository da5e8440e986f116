using ObviNix.Core.Entities.Base;

namespace ObviNix.Core.Entities.Interfaces
{
    /// <summary>
    /// The terminal the application works from.
    /// </summary>
    public interface ITerminal : IEntityBase
    {
    }

    /// <summary>
    /// The token used for the communication of one request.
    /// </summary>
    public interface IToken
    {
    }

    /// <summary>
    /// The profile a user is working under.
    /// </summary>
    public interface IProfile : IEntityBase
    {
    }
}
