/*
 * Returns the string stored under a given key; this is its only member.
 */
namespace ObviNix.Common.Resources
{
    public interface IResourceManager
    {
        string GetString(string key);
    }
}
