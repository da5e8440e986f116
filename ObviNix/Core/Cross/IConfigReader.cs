/*
 * Instance form of the two ConfigReader.Get lookups, raw and converted.
 */
namespace ObviNix.Core.Cross
{
    public interface IConfigReader
    {
        string Get(string Key);

        T Get<T>(string pKey);
    }
}
