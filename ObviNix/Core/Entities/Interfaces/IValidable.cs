/*
 * Has one method, ValidarArticulo, which maps a validation request to a response.
 */
namespace ObviNix.Core.Entities.Interfaces
{
    public interface IValidable
    {
        IValidableResponse ValidarArticulo(IValidableRequest req);
    }
}
